/*
 * Renders a 3D avatar behind the menus. LoadContent picks the signed-in player's avatar or a
 * random one, builds a renderer and three looping animations, and fixes the world and projection
 * matrices. Each Update rebuilds the view matrix from the camera fields and hands all three
 * matrices to the renderer. Once the avatar has loaded, Update also advances every animation and
 * copies one animation's bone poses into finalBoneTransforms, chosen by animationPlaybackMode.
 * Draw renders the avatar from that shared bone list, so LoadContent must run before Update fills
 * it.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;


#endregion

namespace PowerHour
{
    class BackgroundScreen : GameScreen
    {
        #region Fields
        const float CameraRotateSpeed = 0.1f;
        const float CameraZoomSpeed = 0.01f;
        const float CameraMaxDistance = 10f;
        const float CameraMinDistance = 2f;
        const float CameraDefaultArc = 30f;
        const float CameraDefaultRotation = 0f;
        const float CameraDefaultDistance = 3f;


        #endregion

        #region Fields

        ContentManager content;

        AvatarDescription avatarDescription;
        AvatarRenderer avatarRenderer;

        AvatarAnimation waveAnimation;
        AvatarAnimation celebrateAnimation;
        AvatarAnimation standAnimation0;
        
        AnimationPlaybackMode animationPlaybackMode;

        Matrix world;
        Matrix view;
        Matrix projection;

        /// <summary>
        /// Capacity is preset to the bone count, and LoadContent then adds one identity matrix per
        /// bone. Every copy loop in UpdateTransforms runs to this list's Count, so it must hold
        /// exactly that many entries before the first UpdateTransforms.
        /// </summary>
        List<Matrix> finalBoneTransforms = new List<Matrix>(AvatarRenderer.BoneCount);
        /// <summary>
        /// Camera state read by UpdateCamera, with arc and rotation in degrees and distance in
        /// world units. No method here changes them after construction, so each frame clamps the
        /// same values: arc 1 stays inside -90..90 and distance 5 stays inside 2..10.
        /// </summary>
        float cameraArc = 1f;
        float cameraRotation = 5f;
        float cameraDistance = 5f;
        #endregion

    

        #region Initialization


        public BackgroundScreen()
        {
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        #endregion

        #region Virtual Methods

        /// <summary>
        /// Load graphics content for the screen.
        /// </summary>
        public override void LoadContent()
        {
            try
            {
                // Uses the controlling player's own avatar. If ControllingPlayer has no value, or
                // no gamer is signed in at that index, the access throws and the catch falls back
                // to a random avatar.
                avatarDescription = Gamer.SignedInGamers[ControllingPlayer.Value].Avatar;


            }
            catch
            {
                avatarDescription = AvatarDescription.CreateRandom();

            }
        
            
            // The manager is created only once, so reloading reuses the same instance that
            // UnloadContent later empties.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");


           // The renderer loads the avatar's assets asynchronously, which is why Update checks
           // IsLoaded before touching the animations.
           avatarRenderer = new AvatarRenderer(avatarDescription); 
           waveAnimation = new AvatarAnimation(AvatarAnimationPreset.Wave);
           celebrateAnimation = new AvatarAnimation(AvatarAnimationPreset.Celebrate);
           standAnimation0 = new AvatarAnimation(AvatarAnimationPreset.Stand0);
           
            // Initialize the transform list.
            for (int i = 0; i < AvatarRenderer.BoneCount; i++)
                finalBoneTransforms.Add(Matrix.Identity);


            // Set the world matrix.
            world = Matrix.CreateRotationY(MathHelper.Pi);

            // Set the projection matrix.
            projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4,
                this.ScreenManager.GraphicsDevice.Viewport.AspectRatio, 0.01f, 200);
        }

        /// <summary>
        /// Unload graphics content used by the screen.
        /// </summary>
        public override void UnloadContent()
        {
            // Releases this screen's content and then the renderer's resources; both are created
            // in LoadContent, so this must not run before it.
            content.Unload();
            avatarRenderer.Dispose();
        }


        /// <summary>
        /// Updates the screen.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                        bool coveredByOtherScreen)
        {
            // The view is rebuilt every frame before being handed to the renderer, so a change to
            // the camera fields shows on the next Update.
            UpdateCamera(gameTime);

            avatarRenderer.World = world;
            avatarRenderer.View = view;
            avatarRenderer.Projection = projection;

            // Until the avatar finishes loading, the animations stay at their start and
            // finalBoneTransforms keeps its identity matrices.
            if (avatarRenderer.IsLoaded == true)
            {
               // All three clips advance every frame with looping on, whichever one is shown, so
               // switching animationPlaybackMode picks up a clip mid-cycle instead of restarting
               // it.
               waveAnimation.Update(gameTime.ElapsedGameTime, true);
               celebrateAnimation.Update(gameTime.ElapsedGameTime, true);
               standAnimation0.Update(gameTime.ElapsedGameTime, true);
               
                UpdateTransforms();
            }
            
            // Passes false instead of coveredByOtherScreen, so the base update never treats this
            // background as covered while menus sit on top of it.
            base.Update(gameTime, otherScreenHasFocus, false);
        }
        /// <summary>
        /// Draws the screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin();
            
            // Bone poses come from whichever clip UpdateTransforms copied, but the facial
            // expression is always the stand clip's.
            avatarRenderer.Draw(finalBoneTransforms, standAnimation0.Expression);
            

           spriteBatch.End();
        }

        
        #endregion

        #region drawing content

        /// <summary>
        /// Updates the camera.
        /// </summary>
        void UpdateCamera(GameTime gameTime)
        {
            // Constrain the values for arc & distance
            this.cameraArc = MathHelper.Clamp(this.cameraArc, -90.0f, 90.0f);
            this.cameraDistance = MathHelper.Clamp(this.cameraDistance,CameraMinDistance, CameraMaxDistance);

            // Looks from a point on the +Z axis toward (1, 1, 0), so the avatar at the origin sits
            // off the centre of the view; with distance 5 the eye is at (0, 0, 5).
            Matrix cameraView = Matrix.CreateLookAt(
                new Vector3(0.0f, 0.0f, cameraDistance),
                new Vector3(1f, 1f, 0f),
                Vector3.Up);
            // The Y rotation (orbit) and X rotation (tilt) act on world points before the look-at
            // matrix, so the scene turns about the origin while the eye stays fixed; with arc 1
            // and rotation 5 the scene is tilted 1 degree and turned 5 degrees.
            view = Matrix.CreateRotationY(MathHelper.ToRadians(cameraRotation)) * Matrix.CreateRotationX(MathHelper.ToRadians(cameraArc))* cameraView;

        }

        /// <summary>
        /// Updates the avatar's bone transforms.
        /// </summary>
        void UpdateTransforms()
        {



            // Get the specific animation transform. This transform is valid for all child bones,
            // but must be transformed for the parent.
           ReadOnlyCollection<Matrix> celebrateTransforms = celebrateAnimation.BoneTransforms;
           ReadOnlyCollection<Matrix> waveTransforms = waveAnimation.BoneTransforms;
           ReadOnlyCollection<Matrix> standTransforms0 = standAnimation0.BoneTransforms; 


            // In All mode each loop overwrites the one before it, so the stand pose is what
            // remains after the three passes.
            if (animationPlaybackMode == AnimationPlaybackMode.All)
            {
                
                        // Each pass copies bone by bone up to finalBoneTransforms.Count, so every
                        // clip's BoneTransforms must have at least that many entries.
                        for (int i = 0; i < finalBoneTransforms.Count; i++)
                        {
                            finalBoneTransforms[i] = celebrateTransforms[i];

                }

                        for (int i = 0; i < finalBoneTransforms.Count; i++)
                        {
                            finalBoneTransforms[i] = waveTransforms[i];
                          
                    }
                        for (int i = 0; i < finalBoneTransforms.Count; i++)
                        {
                            finalBoneTransforms[i] = standTransforms0[i];
                        }
            }

            else if (animationPlaybackMode == AnimationPlaybackMode.Celebrate)
            {
                
                // Single-clip modes copy only that clip's pose. A mode matching none of these
                // branches leaves the previous frame's pose, or the identity matrices, in place.
                for (int i = 0; i < finalBoneTransforms.Count; i++)
                {
                    finalBoneTransforms[i] = celebrateTransforms[i];
                    
                }
            }

                    else if (animationPlaybackMode == AnimationPlaybackMode.Wave)
            {
                    for (int i = 0; i < finalBoneTransforms.Count; i++)
                    {
                        finalBoneTransforms[i] = waveTransforms[i];
                        
                    }
            }

                    else if (animationPlaybackMode == AnimationPlaybackMode.Stand)
                    {
                        for (int i = 0; i < finalBoneTransforms.Count; i++)
                        {
                            finalBoneTransforms[i] = standTransforms0[i];
                            
                        }
                    }
  


        }

        /// <summary>
        /// Finds all bones influenced by the specified index bone.
        /// </summary>
        /// <param name="avatarBone">Index of bone to query.</param>
        /// <param name="parentBones">Collection of parent bone indices.</param>
        /// <returns>Collection of bone indices influenced by querying bone.</returns>
        List<int> FindInfluencedBones(AvatarBone avatarBone, ReadOnlyCollection<int> parentBones)
        {
            // Collects avatarBone and the bones below it in one pass over the later indices. A
            // bone joins the list when its parent is already in it, which finds every descendant
            // only when each parent index is lower than its children's.
            List<int> influencedBones = new List<int>();
            influencedBones.Add((int)avatarBone);

            // Example: for bone 3, with parentBones[4] = 3, parentBones[5] = 4 and parentBones[6]
            // = 2, the scan adds 4, then adds 5 because its parent 4 was just added, and skips 6,
            // returning [3, 4, 5].
            for (int parentBoneIdx = influencedBones[0] + 1;
                parentBoneIdx < parentBones.Count;
                parentBoneIdx++)
            {
                if (influencedBones.Contains(parentBones[parentBoneIdx]))
                    influencedBones.Add(parentBoneIdx);
            }

            return influencedBones;
        }
        #endregion
    }
}

/*
 * Runs a sixty-round drinking-game screen. The constructor opens the chosen media source, picks
 * either a non-empty playlist named "Power Hour" or the whole song library, and starts the first
 * track. Each frame, Update checks the music player; once the current track has played for a
 * minute it starts the next track, advances the shot counter, swaps the glass image, changes the
 * quote and plays a random drink sound. After sixty rounds it stops the music and returns to the
 * main menu. Draw layers a noise-shaded looping video, the background, the glass, shot and beer
 * totals, two BAC estimates looked up by shot count, a quote and the outlined track caption, while
 * an avatar renderer and camera matrices are kept up to date alongside.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
namespace PowerHour
{
    /// <summary>
    /// The callbacks share state only through fields. The constructor fills the music fields,
    /// LoadContent fills the textures, lookup tables and avatar objects, and Update and Draw read
    /// and change them. Draw uses gameFont, videoPlayer, postProcessEffect and the tables without
    /// null checks, so it depends on LoadContent having run first.
    /// </summary>
    class GameplayScreen : GameScreen
    {
        /// <summary>
        /// Created lazily in LoadContent. Every texture, the effect and the video are loaded
        /// through it, so UnloadContent can release them all with one call.
        /// </summary>
        ContentManager content;
        SpriteFont gameFont;

        #region Music Variables
        /// <summary>
        /// True only when a playlist named "Power Hour" with at least one song was found. It
        /// selects in-order playback through playlistIndex instead of random picks through
        /// songIndex.
        /// </summary>
        bool flagplaylist = false;
        /// <summary>
        /// Holds "All Music", or the matched playlist's name. It stays null when the chosen source
        /// has no songs.
        /// </summary>
        string playlistName;
        int length = 1;
        int start;
        Playlist[] playlist;
        /// <summary>
        /// Row of quotes to show. It is drawn from 0..29 by rand3 at construction and again at
        /// every round change.
        /// </summary>
        int randquote;
        int r;
        /// <summary>
        /// The collection every round plays from: either the whole library or the matched
        /// playlist's songs. It stays null when the source has no songs, and Update indexes it
        /// without a check.
        /// </summary>
        SongCollection songs;
        SpriteBatch spriteBatch;
        MediaLibrary sampleMediaLibrary;
        /// <summary>
        /// Seeded from the clock when the constructor runs. It picks the first song and every later
        /// song on the non-playlist path.
        /// </summary>
        Random rand;
        Random rand2;
        /// <summary>
        /// Display strings for the caption. They are set to "-" and a warning text whenever the
        /// alert sound plays instead of a song, and are cut to 35 characters plus "..." after every
        /// change.
        /// </summary>
        string artist;
        string title;
        string together;
        /// <summary>
        /// Number of completed rounds, from 0 to 60. It indexes the amount and BAC rows, chooses
        /// the next glass image, ends the game when it reaches 60 and is published as the gamer
        /// presence value.
        /// </summary>
        int counter = 0;
        /// <summary>
        /// Position of the next playlist song. The constructor plays index 0 and leaves it at 1;
        /// Update wraps it back to 0 once it passes the last song.
        /// </summary>
        int playlistIndex = 0;
        /// <summary>
        /// Filled in the constructor from the chosen media source and drawn on the "Source:" line.
        /// </summary>
        string sourceName = "";
        #endregion

        #region Graphics Variables
        /// <summary>
        /// Moved by HandleInput at two pixels per call from the arrow keys or the left thumbstick.
        /// </summary>
        Vector2 playerPosition = new Vector2(100, 100);
        Vector2 enemyPosition = new Vector2(100, 100);
        Texture2D beer, guy, blueguy, girl, pinkgirl, gameplaybackground, square;
        /// <summary>
        /// Public and static, so the field is shared by every instance and readable from other
        /// classes. It holds whichever disc texture the most recent LoadContent call loaded.
        /// </summary>
        public static Texture2D disc;
        /// <summary>
        /// Rebuilt by every Draw call from the music player's position, for example " 2 : 07".
        /// </summary>
        string playpositionoutput;
        /// <summary>
        /// Separate generators serve separate jobs: random jitters the enemy position, rand3 picks
        /// the quote row and rand4 picks the drink sound.
        /// </summary>
        Random random = new Random();
        Random random2 = new Random();
        Random rand3 = new Random();
        Random rand4 = new Random();
        /// <summary>
        /// The video is loaded in LoadContent and played on a loop. Draw takes its current frame
        /// and stretches it over the viewport through the noise effect.
        /// </summary>
        Video video;
        VideoPlayer videoPlayer;
        Vector2 videoDimensions;
        /// <summary>
        /// Chosen each round from 1..6; each value maps to one drink sound effect.
        /// </summary>
        int randdrink;

        // Quotes
        string[,] quotes = new string[30, 2];

        // Beers
        double[] beers = new double[61];
        /// <summary>
        /// Cumulative units after j shots, at 1.5 units per shot: amount[j] = 1.5 * j, so
        /// amount[60] = 90. Draw divides it by 12 to show beers, so 8 shots give 12 / 12 = 1 beer.
        /// </summary>
        double[] amount = new double[61];

        // BAC
        double[,] BAC = new double[61, 2]; // BAC[beer#,gender]

        /// <summary>
        /// Random position in songs. It is used for playback only when no "Power Hour" playlist was
        /// found.
        /// </summary>
        int songIndex = 0;

        // HLSL.
        Effect postProcessEffect;
        #endregion

        // Avatar renderer.
        AvatarDescription avatarDescription;
        /// <summary>
        /// The renderer and the three preset animations are created in LoadContent; Update advances
        /// all three animations each frame once the renderer reports it is loaded.
        /// </summary>
        AvatarRenderer avatarRenderer;
        AvatarAnimation waveAnimation;
        AvatarAnimation celebrateAnimation;
        AvatarAnimation standAnimation0;
        /// <summary>
        /// The constructor argument only reserves capacity, so Count is 0 until LoadContent adds
        /// one identity matrix per bone. The copy loops in UpdateTransforms run up to Count and
        /// would do nothing without that fill.
        /// </summary>
        List<Matrix> finalBoneTransforms =
            new List<Matrix>(AvatarRenderer.BoneCount);
        /// <summary>
        /// Chooses which animation's bone transforms UpdateTransforms copies into
        /// finalBoneTransforms.
        /// </summary>
        AnimationPlaybackMode animationPlaybackMode;

        // View matrix.
        Matrix world;
        Matrix view;
        /// <summary>
        /// Built once in LoadContent. The view matrix, by contrast, is rebuilt every frame by
        /// UpdateCamera.
        /// </summary>
        Matrix projection;

        #region Camera variables.
        /// <summary>
        /// Arc and rotation are in degrees and are converted to radians in UpdateCamera. The
        /// distance is in world units and is clamped there.
        /// </summary>
        float cameraArc = 1;
        float cameraRotation = 5f;
        float cameraDistance = 5f;
        const float CameraRotateSpeed = 0.1f;
        const float CameraZoomSpeed = 0.01f;
        /// <summary>
        /// Bounds passed to MathHelper.Clamp in UpdateCamera, so cameraDistance always ends up
        /// between 2 and 10 before the view is built.
        /// </summary>
        const float CameraMaxDistance = 10f;
        const float CameraMinDistance = 2f;
        const float CameraDefaultArc = 30f;
        const float CameraDefaultRotation = 0f;
        const float CameraDefaultDistance = 3f;
        #endregion

        #region Initialization

        /// <summary>
        /// source is one-based: source - 1 indexes the list of available media sources, so 0, or a
        /// value above the number of sources, makes the indexer throw. When the chosen library has
        /// no songs, songs, artist, title and playlistName all stay null, and Draw turns that into
        /// its "No Songs Found" message.
        /// </summary>
        public GameplayScreen(int source)
        {
            // Gives the screen a 1.5 second fade-in and a 0.5 second fade-out. Draw reads the
            // current position of that fade through TransitionPosition.
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(.5);
            // The source list is queried again on the next statement, so the same one-based index
            // must select the same source both times.
            sourceName = MediaSource.GetAvailableMediaSources()[source - 1].Name;
            //Loads media library and sources chooses the desired source

            sampleMediaLibrary = new MediaLibrary(MediaSource.GetAvailableMediaSources()[source - 1]);
            rand = new Random();

            // verifies that there are songs
            if (sampleMediaLibrary.Songs.Count() - 1 >= 0)
            {
                //finds power hour playlist
                playlist = sampleMediaLibrary.Playlists.ToArray<Playlist>();
                // Falls back to every song in the library, shown as "All Music", unless the loop
                // below finds a matching playlist.
                songs = sampleMediaLibrary.Songs;
                playlistName = "All Music";

                // The loop does not stop at the first match, so if several playlists are named
                // "Power Hour" the last one with songs is used. An empty one is passed over.
                for (int j = 0; j < playlist.Length; j++)
                {    
                    // The name comparison is exact and case-sensitive, so a playlist named "power
                    // hour" does not match.
                    if (playlist[j].Name == "Power Hour" && playlist[j].Songs.Count > 0)
                    {
                        songs = playlist[j].Songs;
                        playlistName = playlist[j].Name;
                        flagplaylist = true;
                    }
                }


                // Songs start
                if (songs.Count - 1 > 0)
                {
                    // Random.Next excludes its upper bound, so songIndex falls in 0..Count-1. With
                    // exactly one song this step is skipped and songIndex stays 0.
                    songIndex = rand.Next(0, songs.Count);
                }
             
                // Seeing if playlist was found
                if (flagplaylist == true)
                {
                    // Checks if song is over 1 minute (1 minute reserved for alert song when changing songs), if not it doesn't play
                    if (songs[playlistIndex].Duration.Minutes < 1 || songs[playlistIndex].IsProtected)
                    {
                        // Sound.minlong plays in place of the song. The caption then shows the
                        // warning instead of a track name.
                        MediaPlayer.Play(Sound.minlong);
                        artist = "-";
                        title = "Use a song longer than 1 min";
                    }
                    
                    // If song is >= 1 min it plays it and sets artist, and title
                    else
                    {
                        // Because playlistIndex is still 0 here, playlist play always starts at
                        // the playlist's first song rather than at the random songIndex.
                        MediaPlayer.Play(songs[playlistIndex]);
                        artist = songs[playlistIndex].Artist.ToString();
                        title = songs[playlistIndex].Name;
                    }
                    // playlistIndex advances even when the alert sound played instead, so a song that
                    // is too short or protected still uses up its slot.
                    playlistIndex += 1;
                }

                // If playlist not found
                else
                {
                    // Checks if song is over 1 minute (1 minute reserved for alert song when changing songs), if not it doesn't play
                    if (songs[songIndex].Duration.Minutes < 1 || songs[songIndex].IsProtected)
                    {
                        MediaPlayer.Play(Sound.minlong);
                        artist = "-";
                        title = "Use a song longer than 1 min";
                    }
                    else
                    {
                        // Without a playlist, the first track is the randomly chosen songIndex.
                        artist = songs[songIndex].Artist.ToString();
                        title = songs[songIndex].Name;
                        MediaPlayer.Play(songs[songIndex]);
                    }
                }




                // Random Quote
                randquote = rand3.Next(0, 30);

                // Catches an error if artist and title are null
                try
                {
                    // Changes arists and title to accomodate for long strings
                    if (artist.Length > 35)
                    {
                        // Example: a 40-character artist becomes its first 35 characters plus
                        // "...", 38 characters in all. Strings of 35 characters or fewer are left
                        // unchanged.
                        artist = artist.Substring(0, 35) + "...";
                    }
                    if (title.Length > 35)
                    {
                        title = title.Substring(0, 35) + "...";
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
           // Creates the content manager
            if (content == null)
               content = new ContentManager(ScreenManager.Game.Services, "Content");
            
            //Loads textures
            gameFont = content.Load<SpriteFont>("menufont");
            // Loads every asset used by Draw, starts the looping background video, fills the shot,
            // BAC and quote tables, and builds the avatar renderer, its animations and the world
            // and projection matrices. Glass image 1 is the starting picture; Update replaces it
            // with image counter + 1 after each round.
            beer = content.Load<Texture2D>("beer glass/1");
            square = content.Load<Texture2D>("square");
            disc = content.Load<Texture2D>("disc");            
            gameplaybackground = content.Load<Texture2D>("gameplaybackground");
            postProcessEffect = content.Load<Effect>("PostProcessNoise");
            guy = content.Load<Texture2D>("guy");
            blueguy = content.Load<Texture2D>("blueguy");
            girl = content.Load<Texture2D>("girl");
            pinkgirl = content.Load<Texture2D>("pinkgirl");   
            // Blocks the thread for one second. ResetElapsedTime below then tells the game loop
            // not to count that pause, or the load time, as elapsed time on the next update.
            Thread.Sleep(1000);


            //Resets time
            ScreenManager.Game.ResetElapsedTime();

            // Loads videos and text
            spriteBatch = new SpriteBatch(ScreenManager.GraphicsDevice);
            // The video's native size is kept in videoDimensions, but Draw stretches each frame to
            // the full viewport.
            video = content.Load<Video>("xblcg");
            videoDimensions = new Vector2(video.Width, video.Height);
            videoPlayer = new VideoPlayer();
            // Looping keeps GetTexture returning frames for as long as the screen is shown,
            // however long the video is.
            videoPlayer.IsLooped = true;
            videoPlayer.Play(video);

            #region Fills in Array

            // BAC Calculations
            BAC[0, 0] = .0000;
            // Row 0 is the estimate before any shot, which Draw shows while counter is still 0.
            BAC[0, 1] = .0000;
            double shotUnits = 1.5;
            amount[0] = .0000;
            for (int j = 1; j <= 60; j++)
            {
                // Each row adds one shot's units to the row before it: row 1 = 1.5, row 2 = 3.0,
                // and so on up to row 60 = 90.
                amount[j] = amount[j - 1] + shotUnits;
            }

            // Rows 1 to 60 match one shot each, so counter can index any row from 0 to 60. Column
            // 0 is drawn under the guy sprite and column 1 under the girl sprite. The values are
            // fixed constants and are not computed from amount.
            BAC[1, 0] = .0047;
            BAC[1, 1] = .0057;
            BAC[2, 0] = .0094;
            BAC[2, 1] = .0114;
            BAC[3, 0] = .0141;
            BAC[3, 1] = .0171;
            BAC[4, 0] = .0189;
            BAC[4, 1] = .0229;
            BAC[5, 0] = .0236;
            BAC[5, 1] = .0286;
            BAC[6, 0] = .0283;
            BAC[6, 1] = .0343;
            BAC[7, 0] = .0330;
            BAC[7, 1] = .0400;
            BAC[8, 0] = .0358;
            BAC[8, 1] = .0467;
            BAC[9, 0] = .03870;
            BAC[9, 1] = .0533;
            BAC[10, 0] = .0420;
            BAC[10, 1] = .0600;
            BAC[11, 0] = .0443;
            BAC[11, 1] = .0667;
            BAC[12, 0] = .0472;
            BAC[12, 1] = .0733;
            BAC[13, 0] = .0500;
            BAC[13, 1] = .0800;
            BAC[14, 0] = .0529;
            BAC[14, 1] = .0843;
            BAC[15, 0] = .0557;
            BAC[15, 1] = .0886;
            BAC[16, 0] = .0586;
            BAC[16, 1] = .0929;
            BAC[17, 0] = .0614;
            BAC[17, 1] = .0971;
            BAC[18, 0] = .0643;
            BAC[18, 1] = .1014;
            BAC[19, 0] = .0671;
            BAC[19, 1] = .1057;
            BAC[20, 0] = .0700;
            BAC[20, 1] = .1100;
            BAC[21, 0] = .0731;
            BAC[21, 1] = .1163;
            BAC[22, 0] = .0761;
            BAC[22, 1] = .1225;
            BAC[23, 0] = .0792;
            BAC[23, 1] = .1288;
            BAC[24, 0] = .0823;
            BAC[24, 1] = .1350;
            BAC[25, 0] = .0853;
            BAC[25, 1] = .1413;
            BAC[26, 0] = .0884;
            BAC[26, 1] = .1475;
            BAC[27, 0] = .0914;
            BAC[27, 1] = .1538;
            BAC[28, 0] = .0945;
            BAC[28, 1] = .1600;
            BAC[29, 0] = .0998;
            BAC[29, 1] = .1658;
            BAC[30, 0] = .1050;
            BAC[30, 1] = .1717;
            BAC[31, 0] = .1103;
            BAC[31, 1] = .1775;
            BAC[32, 0] = .1155;
            BAC[32, 1] = .1833;
            BAC[33, 0] = .1208;
            BAC[33, 1] = .1892;
            BAC[34, 0] = .1260;
            BAC[34, 1] = .1950;
            BAC[35, 0] = .1283;
            BAC[35, 1] = .2008;
            BAC[36, 0] = .1307;
            BAC[36, 1] = .2067;
            BAC[37, 0] = .1330;
            BAC[37, 1] = .2125;
            BAC[38, 0] = .1353;
            BAC[38, 1] = .2183;
            BAC[39, 0] = .1377;
            BAC[39, 1] = .2242;
            BAC[40, 0] = .1400;
            BAC[40, 1] = .2300;
            BAC[41, 0] = .1429;
            BAC[41, 1] = .2357;
            BAC[42, 0] = .1457;
            BAC[42, 1] = .2414;
            BAC[43, 0] = .1486;
            BAC[43, 1] = .2471;
            BAC[44, 0] = .1514;
            BAC[44, 1] = .2529;
            BAC[45, 0] = .1543;
            BAC[45, 1] = .2586;
            BAC[46, 0] = .1571;
            BAC[46, 1] = .2643;
            BAC[47, 0] = .1600;
            BAC[47, 1] = .2700;
            BAC[48, 0] = .1643;
            BAC[48, 1] = .2743;
            BAC[49, 0] = .1686;
            BAC[49, 1] = .2786;
            BAC[50, 0] = .1729;
            BAC[50, 1] = .2829;
            BAC[51, 0] = .1771;
            BAC[51, 1] = .2871;
            BAC[52, 0] = .1814;
            BAC[52, 1] = .2914;
            BAC[53, 0] = .1857;
            BAC[53, 1] = .2957;
            BAC[54, 0] = .1900;
            BAC[54, 1] = .3000;
            BAC[55, 0] = .1933;
            BAC[55, 1] = .3067;
            BAC[56, 0] = .1967;
            BAC[56, 1] = .3133;
            BAC[57, 0] = .2000;
            BAC[57, 1] = .3200;
            BAC[58, 0] = .2033;
            BAC[58, 1] = .3267;
            BAC[59, 0] = .2067;
            BAC[59, 1] = .3333;
            BAC[60, 0] = .2100;
            BAC[60, 1] = .3400;

            // Quotes that appear randomly
            quotes[0, 0] = "Always remember that I have taken more out of alcohol than alcohol has taken out of me.";
            // Each row pairs a quote, in column 0, with its attribution, in column 1. Draw
            // prefixes the attribution with "- ".
            quotes[0, 1] = "Winston Churchill";
            quotes[1, 0] = "";
            quotes[1, 1] = "";
            quotes[2, 0] = "Beer is made by men, wine by God!";
            quotes[2, 1] = "Martin Luther";
            quotes[3, 0] = "I'm not a heavy drinker, I can sometimes go for hours without touching a drop.";
            quotes[3, 1] = "Noel Coward";
            quotes[4, 0] = "Always do sober what you said you'd do drunk. That will teach you to keep your mouth shut.";
            quotes[4, 1] = "Ernest Hemingway";
            quotes[5, 0] = "An intelligent man is sometimes forced to be drunk to spend time with fools.";
            quotes[5, 1] = "Ernest Hemingway";
            quotes[6, 0] = "I feel sorry for people who don't drink, because when they wake up, that's best they feel all day";
            quotes[6, 1] = "Frank Sinatra";
            quotes[7, 0] = "Work is the curse of the drinking class.";
            quotes[7, 1] = "Oscar Wilde";
            quotes[8, 0] = "The problem with the world is that everyone is a few drinks behind.";
            quotes[8, 1] = "Humphrey Bogart";
            quotes[9, 0] = "Moderation is a fatal thing - nothing succeeds like excess.";
            quotes[9, 1] = "Oscar Wilde";
            quotes[10, 0] = "Sometimes too much to drink is barely enough.";
            quotes[10, 1] = "Mark Twain";
            quotes[11, 0] = "Drink to me.   -- His last words...";
            quotes[11, 1] = "Pablo Picasso";
            quotes[12, 0] = "He was a wise man who invented beer.";
            quotes[12, 1] = "Plato";
            quotes[13, 0] = "I drink too much. The last time I gave a urine sample it had an olive in it.";
            quotes[13, 1] = "Rodney Dangerfield";
            quotes[14, 0] = "24 hours in a day, 24 beers in a case. Coincidence?";
            quotes[14, 1] = "Stephen Wright";
            quotes[15, 0] = "Beer, if drank with moderation, softens the temper, cheers the spirit, and promotes health.";
            quotes[15, 1] = "Thomas Jefferson";
            quotes[16, 0] = "A little bit of beer is divine medicine.";
            quotes[16, 1] = "Peracelsus";
            quotes[17, 0] = "I would give all of my fame for a pot of ale and safety.";
            quotes[17, 1] = "William Shakespeare";
            quotes[18, 0] = "The best beer is where priests go to drink. For a quart of Ale is a dish for a King.";
            quotes[18, 1] = "William Shakespeare";
            quotes[19, 0] = "Reality is merely an illusion, albeit a very persistent one.";
            quotes[19, 1] = "Albert Einstein";
            quotes[20, 0] = "He that drinks fast, pays slow.";
            quotes[20, 1] = "Benjamin Franklin";
            quotes[21, 0] = "Beer is proof that God loves us and wants us to be happy.";
            quotes[21, 1] = "Benjamin Franklin";
            quotes[22, 0] = "There can't be good living where there is not good drinking.";
            quotes[22, 1] = "Benjamin Franklin";
            quotes[23, 0] = "We drink and we die and continue to drink.";
            quotes[23, 1] = "Dennis Leary";
            quotes[24, 0] = "One can drink too much, but one never drinks enough.";
            quotes[24, 1] = "Edward Burke";
            quotes[25, 0] = "Man's way to God is with beer in hand";
            quotes[25, 1] = "Koffya Tribe Proverb, Nigeria";
            quotes[26, 0] = "To alcohol... The cause of, and solution to, all of life's problems.";
            quotes[26, 1] = "Homer Simpson";
            quotes[27, 0] = "The mouth of a perfectly happy man is filled with beer.";
            quotes[27, 1] = "Ancient Egyption Proverb 2200 B.C.";
            quotes[28, 0] = "I would kill everyone in this room for a drop of sweet beer.";
            quotes[28, 1] = "Homer Simpson";
            quotes[29, 0] = "Worthless people live only to eat and drink; people of worth eat and drink only to live.";
            quotes[29, 1] = "Socrates";
            #endregion

            // Uses the signed-in player's avatar, or a random one
            try
            {
                // Indexing SignedInGamers with ControllingPlayer.Value throws when no controlling
                // player is set or no gamer is signed in on that index; the catch below then falls
                // back to a random avatar.
                avatarDescription =
                    Gamer.SignedInGamers[ControllingPlayer.Value].Avatar;
            }
            catch
            {
                avatarDescription = AvatarDescription.CreateRandom();
            }

             if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

             // The renderer reports readiness through IsLoaded, which Update checks before it
             // advances the animations and copies their bone transforms.
             avatarRenderer = new AvatarRenderer(avatarDescription);
             waveAnimation = new AvatarAnimation(AvatarAnimationPreset.Wave);
             celebrateAnimation = new AvatarAnimation(AvatarAnimationPreset.Celebrate);
             standAnimation0 = new AvatarAnimation(AvatarAnimationPreset.Stand0);

            // Sets up the bone transforms.
            for (int i = 0; i < AvatarRenderer.BoneCount; i++)
            {
                // Adds exactly AvatarRenderer.BoneCount identity matrices, so each bone index that
                // UpdateTransforms writes already exists in the list.
                finalBoneTransforms.Add(Matrix.Identity);
            }

            // World and projection matrices.
            world = Matrix.CreateRotationY(MathHelper.Pi);
            // The field of view is 45 degrees and uses the viewport's aspect ratio.
            // CameraZoomSpeed (0.01) is passed as the near-plane distance, and 200 is the far
            // plane.
            projection =
                Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4,
                        ScreenManager.GraphicsDevice.Viewport.AspectRatio,
                        CameraZoomSpeed, 200);
        }

        /// <summary>
        /// Unload graphics content used by the game.
        /// </summary>
        public override void UnloadContent()
        {
            // Releases every asset loaded through content, including the textures, the effect and
            // the video. The avatar renderer was not loaded through content, so it is disposed
            // separately.
            content.Unload();
            avatarRenderer.Dispose();
        }

        #endregion
        
        #region Update /Handle Input and Update
        /// <summary>
        /// Updates the state of the game. This method checks the GameScreen.IsActive
        /// property, so the game will stop updating when the pause menu is active,
        /// or if you tab away to a different application.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // Each frame this refreshes the camera and avatar pose, publishes presence, and checks
            // whether the current track has passed one minute to start the next round. Once 60
            // rounds are done it stops the music and swaps this screen for the menu screens. It
            // also jitters the enemy position while the screen is active.
            UpdateCamera(gameTime);
            // The matrices are assigned every frame, before the renderer has loaded, so they are
            // already current on the first frame it can draw.
            avatarRenderer.World = world;
            avatarRenderer.View = view;
            avatarRenderer.Projection = projection;

            if (avatarRenderer.IsLoaded)
            {
                // The second argument, true, makes each animation loop. All three advance by the
                // same elapsed time even though only one is copied into the pose.
                waveAnimation.Update(gameTime.ElapsedGameTime, true);
                celebrateAnimation.Update(gameTime.ElapsedGameTime, true);
                standAnimation0.Update(gameTime.ElapsedGameTime, true);
                UpdateTransforms();
            }

            // Presence is set only when a gamer is signed in on the controlling index. Any
            // exception from that lookup is swallowed so the frame carries on.
            try
            {
                // sets presence
                Gamer.SignedInGamers[ControllingPlayer.Value].Presence.PresenceValue = counter;
                Gamer.SignedInGamers[ControllingPlayer.Value].Presence.PresenceMode = GamerPresenceMode.Multiplayer;
            }
            catch
            {

            }

            // The base update runs before the round logic, so the round check below sees the state
            // the base class leaves for this frame.
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // Changes the song every minute until 60 shots are done
            if (counter < 60)
            {
                // if a song doesn't start within 1 minute (1 minute reserved for alert song when changing songs) randomly selects a new song
                if (MediaPlayer.PlayPosition.Minutes >= 1)
                {
                    // A fresh Random is created every round. On the playlist path the value of
                    // songIndex is not used.
                    rand2 = new Random();
                    // The upper bound of Next is exclusive, so this draws from 0..Count-2; with a
                    // single song, Next(0, 0) returns 0.
                    songIndex = rand2.Next(0, songs.Count - 1);

                    // Checks if there is a playlist
                    if (flagplaylist == true)
                    {
                        // Resets playlistIndex if counter is greater than total songs
                        if (playlistIndex > songs.Count - 1)
                        {
                            // Example with 3 songs: the constructor plays index 0, rounds play 1
                            // and 2, then index 3 is past the end and play wraps back to song 0.
                            playlistIndex = 0;
                        }

                        // Checks if the song is longer than 1 minute, if not it doesn't play it
                        if (songs[playlistIndex].Duration.Minutes < 1 || songs[playlistIndex].IsProtected || MediaPlayer.State == MediaState.Stopped)
                        {
                            // Besides a short or protected song, a stopped player also sends this
                            // round to the alert sound instead of the next track.
                            MediaPlayer.Play(Sound.minlong);
                            artist = "-";
                            title = "Use a song longer than 1 min";
                        }

                        // If the song is longer than 1 minute it plays it
                        else
                        {
                            // After a successful play, the caption is refreshed from the same song
                            // object that was passed to Play.
                            MediaPlayer.Play(songs[playlistIndex]);
                            artist = songs[playlistIndex].Artist.ToString();
                            title = songs[playlistIndex].Name;
                        }
                        
                        // Increments playlistIndex
                        playlistIndex += 1;
                    }

                    // When there is no playlist
                    else
                    {
                        
                        // Finds next random song, sees if its longer than 1 min, if its not it doesn't play it
                        songIndex = rand.Next(0, songs.Count);
                        // Each pick is independent of the last one, so the same song can come up
                        // in two rounds in a row.
                        if (songs[songIndex].Duration.Minutes < 1 || songs[songIndex].IsProtected || MediaPlayer.State == MediaState.Stopped)
                        {
                            MediaPlayer.Play(Sound.minlong);
                            artist = "-";
                            title = "Use a song longer than 1 min";
                        }
                        else
                        {
                            artist = songs[songIndex].Artist.ToString();
                            title = songs[songIndex].Name;
                            MediaPlayer.Play(songs[songIndex]);
                        }
                    }

                    // Catches any error when the artist and title are null
                        try
                        {
                            // Sets number of letters for artist and title
                            if (artist.Length > 35)
                            {
                                // Applies the same 35-character cut as the constructor, because a
                                // new artist or title was just set in one of the branches above.
                                artist = artist.Substring(0, 35) + "...";
                            }
                            if (title.Length > 35)
                            {
                                title = title.Substring(0, 35) + "...";
                            }
                        }
                        catch { }


                        // Increments counter (# of drinks)
                        counter += 1;

                        // Changes quote
                        randquote = rand3.Next(0, 30);

                        // Seconds reset
                        start = gameTime.ElapsedRealTime.Seconds;

                        // randomized drink sound effects
                        randdrink = rand4.Next(1, 7);
                        // Next(1, 7) excludes 7, so randdrink is always 1..6 and one of the six
                        // cases always matches.
                        switch(randdrink)
                        {
                            case 1:
                                PowerHourGame.mSound.Play(Sound.SoundFX.drink);
                                break;
                            case 2:
                                PowerHourGame.mSound.Play(Sound.SoundFX.drink2);
                                break;
                            case 3:
                                PowerHourGame.mSound.Play(Sound.SoundFX.drink3);
                                break;
                            case 4:
                                PowerHourGame.mSound.Play(Sound.SoundFX.drink4);
                                break;
                            case 5:
                                PowerHourGame.mSound.Play(Sound.SoundFX.drink5);
                                break;
                            case 6:
                                PowerHourGame.mSound.Play(Sound.SoundFX.drink6);
                                break;
                        }
                        // Changes image after every beer
                        switch (counter)
                        {
                            // Case n loads "beer glass/(n+1)", so after the first shot image 2
                            // replaces image 1. No case exists for 60, so the final round keeps
                            // image 60.
                            case 1: beer = content.Load<Texture2D>("beer glass/2");
                                break;
                            case 2: beer = content.Load<Texture2D>("beer glass/3");
                                break;
                            case 3: beer = content.Load<Texture2D>("beer glass/4");
                                break;
                            case 4: beer = content.Load<Texture2D>("beer glass/5");
                                break;
                            case 5: beer = content.Load<Texture2D>("beer glass/6");
                                break;
                            case 6: beer = content.Load<Texture2D>("beer glass/7");
                                break;
                            case 7: beer = content.Load<Texture2D>("beer glass/8");
                                break;
                            case 8: beer = content.Load<Texture2D>("beer glass/9");
                                break;
                            case 9: beer = content.Load<Texture2D>("beer glass/10");
                                break;
                            case 10: beer = content.Load<Texture2D>("beer glass/11");
                                break;
                            case 11: beer = content.Load<Texture2D>("beer glass/12");
                                break;
                            case 12: beer = content.Load<Texture2D>("beer glass/13");
                                break;
                            case 13: beer = content.Load<Texture2D>("beer glass/14");
                                break;
                            case 14: beer = content.Load<Texture2D>("beer glass/15");
                                break;
                            case 15: beer = content.Load<Texture2D>("beer glass/16");
                                break;
                            case 16: beer = content.Load<Texture2D>("beer glass/17");
                                break;
                            case 17: beer = content.Load<Texture2D>("beer glass/18");
                                break;
                            case 18: beer = content.Load<Texture2D>("beer glass/19");
                                break;
                            case 19: beer = content.Load<Texture2D>("beer glass/20");
                                break;
                            case 20: beer = content.Load<Texture2D>("beer glass/21");
                                break;
                            case 21: beer = content.Load<Texture2D>("beer glass/22");
                                break;
                            case 22: beer = content.Load<Texture2D>("beer glass/23");
                                break;
                            case 23: beer = content.Load<Texture2D>("beer glass/24");
                                break;
                            case 24: beer = content.Load<Texture2D>("beer glass/25");
                                break;
                            case 25: beer = content.Load<Texture2D>("beer glass/26");
                                break;
                            case 26: beer = content.Load<Texture2D>("beer glass/27");
                                break;
                            case 27: beer = content.Load<Texture2D>("beer glass/28");
                                break;
                            case 28: beer = content.Load<Texture2D>("beer glass/29");
                                break;
                            case 29: beer = content.Load<Texture2D>("beer glass/30");
                                break;
                            case 30: beer = content.Load<Texture2D>("beer glass/31");
                                break;
                            case 31: beer = content.Load<Texture2D>("beer glass/32");
                                break;
                            case 32: beer = content.Load<Texture2D>("beer glass/33");
                                break;
                            case 33: beer = content.Load<Texture2D>("beer glass/34");
                                break;
                            case 34: beer = content.Load<Texture2D>("beer glass/35");
                                break;
                            case 35: beer = content.Load<Texture2D>("beer glass/36");
                                break;
                            case 36: beer = content.Load<Texture2D>("beer glass/37");
                                break;
                            case 37: beer = content.Load<Texture2D>("beer glass/38");
                                break;
                            case 38: beer = content.Load<Texture2D>("beer glass/39");
                                break;
                            case 39: beer = content.Load<Texture2D>("beer glass/40");
                                break;
                            case 40: beer = content.Load<Texture2D>("beer glass/41");
                                break;
                            case 41: beer = content.Load<Texture2D>("beer glass/42");
                                break;
                            case 42: beer = content.Load<Texture2D>("beer glass/43");
                                break;
                            case 43: beer = content.Load<Texture2D>("beer glass/44");
                                break;
                            case 44: beer = content.Load<Texture2D>("beer glass/45");
                                break;
                            case 45: beer = content.Load<Texture2D>("beer glass/46");
                                break;
                            case 46: beer = content.Load<Texture2D>("beer glass/47");
                                break;
                            case 47: beer = content.Load<Texture2D>("beer glass/48");
                                break;
                            case 48: beer = content.Load<Texture2D>("beer glass/49");
                                break;
                            case 49: beer = content.Load<Texture2D>("beer glass/50");
                                break;
                            case 50: beer = content.Load<Texture2D>("beer glass/51");
                                break;
                            case 51: beer = content.Load<Texture2D>("beer glass/52");
                                break;
                            case 52: beer = content.Load<Texture2D>("beer glass/53");
                                break;
                            case 53: beer = content.Load<Texture2D>("beer glass/54");
                                break;
                            case 54: beer = content.Load<Texture2D>("beer glass/55");
                                break;
                            case 55: beer = content.Load<Texture2D>("beer glass/56");
                                break;
                            case 56: beer = content.Load<Texture2D>("beer glass/57");
                                break;
                            case 57: beer = content.Load<Texture2D>("beer glass/58");
                                break;
                            case 58: beer = content.Load<Texture2D>("beer glass/59");
                                break;
                            case 59: beer = content.Load<Texture2D>("beer glass/60");
                                break;
                        }                
                }



            }
            // When the game ends
            else
            {
                // Stops music
                MediaPlayer.Stop();

                // Exits to main menu
                ExitScreen();

                if (!IsExiting)
                {
                    // Unloads all game content.
                    UnloadContent();
                }

                // This screen is removed, then a background screen and the main menu are added in
                // that order, both under the same controlling player.
                ScreenManager.RemoveScreen(this);
                ScreenManager.AddScreen(new BackgroundScreen(), ControllingPlayer);
                ScreenManager.AddScreen(new MainMenuScreen(), ControllingPlayer);
                    }

            // The game returns the enemy to its original position
            if (IsActive)
            {
                // Each frame adds a random offset of up to ±5 pixels on each axis, then moves 5%
                // of the way back toward (200, 200). From (300, 200) with no jitter, X becomes 300
                // + (200 - 300) * 0.05 = 295.
                enemyPosition.X += (float)(random.NextDouble() - 0.5) * 10;
                enemyPosition.Y += (float)(random.NextDouble() - 0.5) * 10;

                Vector2 Original = new Vector2(200, 200);
                enemyPosition = Vector2.Lerp(enemyPosition, Original, 0.05f);
            }
        }

        /// <summary>
        /// Lets the game respond to player input. Unlike the Update method,
        /// this will only be called when the gameplay screen is active.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            // Only one action runs per call, because the checks form an else-if chain. Pause
            // (Start or B) comes first, then the disc menu (Y), then A, which does nothing.
            // Movement is read only when none of those buttons was pressed.
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }

            // Looks up inputs for the active player profile.
            int playerIndex = (int)ControllingPlayer.Value;

            // playerIndex comes from ControllingPlayer.Value, which throws if the screen has no
            // controlling player, so this method needs one set.
            KeyboardState keyboardState = input.CurrentKeyboardStates[playerIndex];
            GamePadState gamePadState = input.CurrentGamePadStates[playerIndex];

            bool gamePadDisconnected = !gamePadState.IsConnected && input.GamePadWasConnected[playerIndex];

            // Pausing
            if (input.IsPauseGame(ControllingPlayer) || input.IsMenuB(ControllingPlayer))
            {
                // The button sound plays first, then the pause menu is pushed on top of this
                // screen under the same player.
                PowerHourGame.mSound.Play(Sound.SoundFX.button);
                ScreenManager.AddScreen(new PauseMenuScreen(), ControllingPlayer);
            }

            // Opens Disc menu
            else if (input.IsMenuY(ControllingPlayer))
            {
                // Plays its own sound, can_2, before pushing the disc menu screen.
                PowerHourGame.mSound.Play(Sound.SoundFX.can_2);
                ScreenManager.AddScreen(new DiscMenuScreen(), ControllingPlayer);
            }

            // Inputs for camera display and flip
            else if (input.IsMenuA(ControllingPlayer))
            {
            }

            // Nav
            else
            {
                // Movement starts at zero each call. The keyboard adds whole steps and the
                // thumbstick adds fractional ones on top.
                Vector2 movement = Vector2.Zero;

                if (keyboardState.IsKeyDown(Keys.Left))
                    movement.X--;

                if (keyboardState.IsKeyDown(Keys.Right))
                    movement.X++;

                if (keyboardState.IsKeyDown(Keys.Up))
                    movement.Y--;

                if (keyboardState.IsKeyDown(Keys.Down))
                    movement.Y++;

                Vector2 thumbstick = gamePadState.ThumbSticks.Left;

                movement.X += thumbstick.X;
                // The stick's Y is subtracted because pushing up gives a positive Y, while screen
                // Y grows downward.
                movement.Y -= thumbstick.Y;

                // Caps the speed for diagonal and combined input: Left plus Up gives (-1, -1) with
                // length about 1.414, which normalizes to about (-0.707, -0.707).
                if (movement.Length() > 1)
                    movement.Normalize();

                // Moves at most 2 pixels per call, because movement has length 1 or less.
                playerPosition += movement * 2;
            }
        }

        #endregion

        #region Draw

        /// <summary>
        /// Draws the gameplay screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // The first sprite batch draws the looping video through the noise shader. A second
            // batch then draws the background, glass, totals, the two BAC estimates, the quote and
            // the track caption over it. Finally the whole frame fades toward black while a screen
            // transition is running.
            ScreenManager.GraphicsDevice.Clear(ClearOptions.Target, Color.CornflowerBlue, 0, 0);

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            // Vedio effects
            Vector2 size = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width, ScreenManager.GraphicsDevice.Viewport.Height);
            // Immediate sort mode sends each sprite as soon as it is drawn, so the effect pass
            // begun below applies to the video quad. SaveStateMode.SaveState restores the device
            // state when the batch ends.
            spriteBatch.Begin(SpriteBlendMode.None, SpriteSortMode.Immediate, SaveStateMode.SaveState);

                postProcessEffect.Begin();
                postProcessEffect.CurrentTechnique.Passes[0].Begin();
                // fTimer grows three times faster than game time; after 10 seconds of play the
                // shader receives 30.
                postProcessEffect.Parameters["fTimer"].SetValue((float)gameTime.TotalGameTime.TotalSeconds * 3);

                // The video frame is stretched to the full viewport size measured above, whatever
                // the video's own dimensions are.
                spriteBatch.Draw(videoPlayer.GetTexture(), new Rectangle(0, 0, (int)size.X, (int)size.Y), Color.White);

                postProcessEffect.CurrentTechnique.Passes[0].End();
                postProcessEffect.End();

            spriteBatch.End();

            // Elapsed play time from song (formated as a string)
            playpositionoutput = " " + MediaPlayer.PlayPosition.Minutes + " : ";
            // Pads single-digit seconds, so 1 minute 5 seconds shows as " 1 : 05" rather than " 1
            // : 5".
            if (MediaPlayer.PlayPosition.Seconds < 10)
            {
                playpositionoutput += "0";
            }
            playpositionoutput += MediaPlayer.PlayPosition.Seconds;

            // Arist - Title ~ PlayPosition
            together = artist + " - " + title + " ~ " + playpositionoutput;

            spriteBatch.Begin();

            // The background is anchored at (192, 108). x and y copy that anchor, and the later
            // text and sprite positions are offsets from it.
            Vector2 gameplaybackgroundPos = new Vector2(192, 108);

            int x = (int)(gameplaybackgroundPos.X);
            int y = (int)(gameplaybackgroundPos.Y);

            // Draws Backside            
            spriteBatch.Draw(gameplaybackground, gameplaybackgroundPos, Color.White);

            // Draws beer glass
            spriteBatch.Draw(beer, new Vector2(554, 206), Color.Black);
            // The first copy, drawn black two pixels down and right, acts as a drop shadow behind
            // this white copy.
            spriteBatch.Draw(beer, new Vector2(552, 204), Color.White);

            // Draws amount of drinks
            spriteBatch.DrawString(gameFont, counter + "/60 Shots", new Vector2(534, y + 330), Color.Black, 0f, new Vector2(0, 0), 1f, SpriteEffects.None, .1f);
            // Divides cumulative units by 12. With 3 shots, amount[3] = 4.5 and 4.5 / 12 prints as
            // 0.375 Beer(s).
            spriteBatch.DrawString(gameFont, amount[counter]/12 + " Beer(s)", new Vector2(534, y + 360), Color.Black, 0f, new Vector2(0, 0), 1f, SpriteEffects.None, .1f);

            #region Draws Guy vs. Girl
            //Guy vs. Girl
            spriteBatch.Draw(guy, new Vector2(x + 16, y + 220), Color.White);
            // The guy sprite is drawn at eight positions, each offset by 4 pixels around (x + 20,
            // y + 220). The blue version drawn last, at the centre, appears ringed by that
            // outline.
            spriteBatch.Draw(guy, new Vector2(x + 24, y + 220), Color.White);
            spriteBatch.Draw(guy, new Vector2(x + 20, y + 216), Color.White);
            spriteBatch.Draw(guy, new Vector2(x + 20, y + 224), Color.White);
            spriteBatch.Draw(guy, new Vector2(x + 16, y + 216), Color.White);
            spriteBatch.Draw(guy, new Vector2(x + 24, y + 224), Color.White);
            spriteBatch.Draw(guy, new Vector2(x + 16, y + 224), Color.White);
            spriteBatch.Draw(guy, new Vector2(x + 24, y + 216), Color.White);
            spriteBatch.Draw(blueguy, new Vector2(x + 20, y + 220), Color.White);
            // Reads column 0 of the BAC row for the current shot count. counter stays within
            // 0..60, so the row always exists.
            spriteBatch.DrawString(gameFont, "Estimate BAC: " + BAC[counter, 0], new Vector2(x + 20, y + 400), Color.Black, 0f, new Vector2(0, 0), .65f, SpriteEffects.None, .1f);
            // The girl sprite is outlined the same way around (x + 790, y + 220), with the pink
            // version on top.
            spriteBatch.Draw(girl, new Vector2(x + 786, y + 220), Color.White);
            spriteBatch.Draw(girl, new Vector2(x + 794, y + 220), Color.White);
            spriteBatch.Draw(girl, new Vector2(x + 790, y + 216), Color.White);
            spriteBatch.Draw(girl, new Vector2(x + 790, y + 224), Color.White);
            spriteBatch.Draw(girl, new Vector2(x + 786, y + 216), Color.White);
            spriteBatch.Draw(girl, new Vector2(x + 794, y + 224), Color.White);
            spriteBatch.Draw(girl, new Vector2(x + 786, y + 224), Color.White);
            spriteBatch.Draw(girl, new Vector2(x + 794, y + 216), Color.White);
            spriteBatch.Draw(pinkgirl, new Vector2(x + 790, y + 220), Color.White);
            // Reads column 1 of the same BAC row for the girl side.
            spriteBatch.DrawString(gameFont, "Estimate BAC: " + BAC[counter, 1], new Vector2(x + 680, y + 400), Color.Black, 0f, new Vector2(0, 0), .65f, SpriteEffects.None, .1f);
            #endregion

            #region Random Quote
            //Random Quote
            spriteBatch.DrawString(gameFont, quotes[randquote, 0], new Vector2(x + 20, y + 440), Color.Black, 0, new Vector2(0, 0), .45f, 0, .1f);
            // The attribution sits one line lower and is indented 40 pixels further right than the
            // quote.
            spriteBatch.DrawString(gameFont, "- " + quotes[randquote, 1], new Vector2(x + 60, y + 460), Color.Black, 0, new Vector2(0, 0), .45f, 0, .1f);
            #endregion

            #region Draws Song Notes And Title
            // Both values are null only when the constructor found no songs.
            if (artist == null & title == null)
            {
                // Eight black copies offset by 2 pixels around (240, y + 20) make an outline, and
                // the orange copy drawn last sits on top of it.
                spriteBatch.DrawString(gameFont, "No Songs Found, go back and choose a different source", new Vector2(242, y + 20), Color.Black, 0f, new Vector2(0, 0), .75f, SpriteEffects.None, .1f);
                spriteBatch.DrawString(gameFont, "No Songs Found, go back and choose a different source", new Vector2(238, y + 20), Color.Black, 0f, new Vector2(0, 0), .75f, SpriteEffects.None, .1f);
                spriteBatch.DrawString(gameFont, "No Songs Found, go back and choose a different source", new Vector2(240, y + 18), Color.Black, 0f, new Vector2(0, 0), .75f, SpriteEffects.None, .1f);
                spriteBatch.DrawString(gameFont, "No Songs Found, go back and choose a different source", new Vector2(240, y + 22), Color.Black, 0f, new Vector2(0, 0), .75f, SpriteEffects.None, .1f);

                spriteBatch.DrawString(gameFont, "No Songs Found, go back and choose a different source", new Vector2(238, y + 18), Color.Black, 0f, new Vector2(0, 0), .75f, SpriteEffects.None, .1f);
                spriteBatch.DrawString(gameFont, "No Songs Found, go back and choose a different source", new Vector2(238, y + 22), Color.Black, 0f, new Vector2(0, 0), .75f, SpriteEffects.None, .1f);
                spriteBatch.DrawString(gameFont, "No Songs Found, go back and choose a different source", new Vector2(242, y + 18), Color.Black, 0f, new Vector2(0, 0), .75f, SpriteEffects.None, .1f);
                spriteBatch.DrawString(gameFont, "No Songs Found, go back and choose a different source", new Vector2(242, y + 22), Color.Black, 0f, new Vector2(0, 0), .75f, SpriteEffects.None, .1f);

                spriteBatch.DrawString(gameFont, "No Songs Found, go back and choose a different source", new Vector2(240, y + 20), Color.Orange, 0f, new Vector2(0, 0), .75f, SpriteEffects.None, .1f);
            }
            else
            {
                // The caption gets the same eight-copy black outline with an orange centre, using
                // the together string built above.
                spriteBatch.DrawString(gameFont, together, new Vector2(242, y + 20), Color.Black, 0f, new Vector2(0, 0), .75f, SpriteEffects.None, .1f);
                spriteBatch.DrawString(gameFont, together, new Vector2(238, y + 20), Color.Black, 0f, new Vector2(0, 0), .75f, SpriteEffects.None, .1f);
                spriteBatch.DrawString(gameFont, together, new Vector2(240, y + 18), Color.Black, 0f, new Vector2(0, 0), .75f, SpriteEffects.None, .1f);
                spriteBatch.DrawString(gameFont, together, new Vector2(240, y + 22), Color.Black, 0f, new Vector2(0, 0), .75f, SpriteEffects.None, .1f);

                spriteBatch.DrawString(gameFont, together, new Vector2(238, y + 18), Color.Black, 0f, new Vector2(0, 0), .75f, SpriteEffects.None, .1f);
                spriteBatch.DrawString(gameFont, together, new Vector2(238, y + 22), Color.Black, 0f, new Vector2(0, 0), .75f, SpriteEffects.None, .1f);
                spriteBatch.DrawString(gameFont, together, new Vector2(242, y + 18), Color.Black, 0f, new Vector2(0, 0), .75f, SpriteEffects.None, .1f);
                spriteBatch.DrawString(gameFont, together, new Vector2(242, y + 22), Color.Black, 0f, new Vector2(0, 0), .75f, SpriteEffects.None, .1f);

                spriteBatch.DrawString(gameFont, together, new Vector2(240, y + 20), Color.Orange, 0f, new Vector2(0, 0), .75f, SpriteEffects.None, .1f);

            }
            // playlistName is null only when the library check in the constructor failed.
            // Otherwise it holds "All Music" or the playlist's name.
            if (playlistName == null)
            {
                // This line keeps the "Playlist:" label in the same place even when no songs were
                // found.
                spriteBatch.DrawString(gameFont, "Playlist: None Found", new Vector2(240, y + 60), Color.Black, 0f, new Vector2(0, 0), .5f, SpriteEffects.None, .1f);
            }
            else
            {
                spriteBatch.DrawString(gameFont, "Playlist: " + playlistName, new Vector2(240, y + 60), Color.Black, 0f, new Vector2(0, 0), .5f, SpriteEffects.None, .1f);
            }
            // Uses the same position and scale as the playlist line, 20 pixels lower.
            spriteBatch.DrawString(gameFont, "Source: " + sourceName, new Vector2(240, y + 80), Color.Black, 0f, new Vector2(0, 0), .5f, 0, .1f);

            #endregion

            // Ends the batch for the main overlay. The empty Begin/End pair below draws nothing.
            spriteBatch.End();

            spriteBatch.Begin();

            spriteBatch.End();

            // If the game is transitioning on or off, fade it out to black.
            if (TransitionPosition > 0)
                ScreenManager.FadeBackBufferToBlack(255 - TransitionAlpha);
        }

        #endregion

        #region Avatar Functions

        /// <summary>
        /// Changes the camera's arc, rotation, and distance.
        /// </summary>
        private void UpdateCamera(GameTime gameTime)
        {
            // Clamps arc to ±90 degrees and distance to 2..10, then rebuilds the view matrix from
            // those fields. With the defaults (arc 1, rotation 5, distance 5), the camera sits 5
            // units out on +Z, looks toward (0.85, 1, 0), and the scene is turned by 5 degrees
            // about Y and 1 degree about X.
            cameraArc = MathHelper.Clamp(cameraArc, -90f, 90f);
            cameraDistance = MathHelper.Clamp(cameraDistance,
                CameraMinDistance, CameraMaxDistance);

            // The target is raised and shifted from the origin, so the view centres on a point
            // about one unit up and 0.85 to the side rather than at the avatar's feet.
            Matrix cameraView = Matrix.CreateLookAt(
                    new Vector3(0, 0, cameraDistance),
                    new Vector3(.85f, 1, 0.0f),
                    Vector3.Up);
            // XNA multiplies row vectors, so the rotations apply to the scene first and cameraView
            // last; this makes the camera orbit the origin instead of spinning in place.
            view =
                Matrix.CreateRotationY(MathHelper.ToRadians(cameraRotation)) *
                Matrix.CreateRotationX(MathHelper.ToRadians(cameraArc)) *
                cameraView;
        }

        /// <summary>
        /// Updates bone transforms.
        /// </summary>
        private void UpdateTransforms()
        {
            // Look up our position, the last animation frame for each bone, and
            // the hierarchy of the avatar.
            ReadOnlyCollection<Matrix> celebrateTransforms = celebrateAnimation.BoneTransforms;
            // Copies the bone transforms of one animation, chosen by animationPlaybackMode, into
            // finalBoneTransforms. Update calls it only after the renderer reports it is loaded;
            // each copy loop runs up to finalBoneTransforms.Count, which LoadContent set to
            // AvatarRenderer.BoneCount.
            ReadOnlyCollection<Matrix> waveTransforms = waveAnimation.BoneTransforms;
            ReadOnlyCollection<Matrix> standTransforms0 = standAnimation0.BoneTransforms;
            // In All mode every loop overwrites the same entries, so the stand pose is the
            // one that remains.
            if (animationPlaybackMode == AnimationPlaybackMode.All)
            {
                // Each loop indexes the animation collections by bone, so they need at least as
                // many entries as finalBoneTransforms.
                for (int bone = 0; bone < finalBoneTransforms.Count; bone++)
                {                    
                    finalBoneTransforms[bone] = celebrateTransforms[bone];
                }
                for (int bone = 0; bone < finalBoneTransforms.Count; bone++)
                {
                    finalBoneTransforms[bone] = waveTransforms[bone];
                }
                for (int bone = 0; bone < finalBoneTransforms.Count; bone++)
                {

                    finalBoneTransforms[bone] = standTransforms0[bone];
                }


 
            }

            else if (animationPlaybackMode == AnimationPlaybackMode.Celebrate)
            {
                // Celebrate mode copies only the celebrate pose.
                for (int bone = 0; bone < finalBoneTransforms.Count; bone++)
                {
                    finalBoneTransforms[bone] = celebrateTransforms[bone];
                }
            }

            else if (animationPlaybackMode == AnimationPlaybackMode.Wave)
            {
                // Wave mode copies only the wave pose.
                for (int bone = 0; bone < finalBoneTransforms.Count; bone++)
                {
                    finalBoneTransforms[bone] = waveTransforms[bone];
                }
            }
            else if (animationPlaybackMode == AnimationPlaybackMode.Stand)
            {
                // Stand mode copies only the first standing pose.
                for (int bone = 0; bone < finalBoneTransforms.Count; bone++)
                {
                    finalBoneTransforms[bone] = standTransforms0[bone];
                }
            }
        }


       /// <summary>
        /// Assumes that the order of enum AvatarBone is a depth-first walk
        /// of the avatar skeleton.  Then for a particular bone, the set of
        /// influenced bones are the bones after it in the enum until the first
        /// bone whose parent is not the original bone or one of the bones
        /// influenced by the original bone.
        /// </summary>
        /// <param name="avatarBone"></param>
        /// <param name="parentBones"></param>
        /// <returns></returns>
        private List<int> FindInfluencedBones(AvatarBone avatarBone, ReadOnlyCollection<int> parentBones)
        {

            // Returns avatarBone's index followed by each later bone whose parent is already in
            // the list. Example: with parentBones[6] = 5, parentBones[7] = 6 and parentBones[8] =
            // 3, starting at bone 5 gives {5, 6, 7}.
            List<int> influencedBones = new List<int>();
            influencedBones.Add((int)avatarBone);

            // The scan checks every bone after the starting one, up to the end of parentBones,
            // adding each match as it goes.
            for (int bone = influencedBones[0] + 1; bone < parentBones.Count; bone++)
            {
                if (influencedBones.Contains(parentBones[bone]))
                {
                    influencedBones.Add(bone);
                }
            }
            // The first entry is always the starting bone itself, so the list is never empty.
            return influencedBones;
        }
        #endregion

    }
}

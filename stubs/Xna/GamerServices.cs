// Stand-in for the Xbox 360's gamer services (XNA 3.1's GamerServices namespace): Xbox LIVE
// sign-in, the marketplace and the guide, and the avatar renderer. Nobody is signed in, the game
// is unpaid (trial mode) and no purchase completes; guide messages go to standard output; avatars
// are posed but drawn as nothing.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Microsoft.Xna.Framework.GamerServices
{
    public enum MessageBoxIcon
    {
        Alert,
    }

    public enum GamerPresenceMode
    {
        Multiplayer,
    }

    public static class Guide
    {
        static Guide()
        {
            IsTrialMode = true;
        }

        /// <summary>
        /// True: the game is unpaid. Only a test sets it otherwise.
        /// </summary>
        public static bool IsTrialMode { get; set; }

        /// <summary>
        /// The marketplace cannot be reached, so no purchase completes.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
        }

        public static IAsyncResult BeginShowMessageBox(PlayerIndex player, string title, string text,
            IEnumerable<string> buttons, int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            Console.WriteLine(title + ": " + text);
            return null;
        }
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent { get; private set; }
    }

    public class GamerPresence
    {
        public int PresenceValue { get; set; }
        public GamerPresenceMode PresenceMode { get; set; }
    }

    public abstract class Gamer
    {
        static readonly SignedInGamerCollection signedInGamers = new SignedInGamerCollection();

        public static SignedInGamerCollection SignedInGamers
        {
            get { return signedInGamers; }
        }
    }

    public class SignedInGamer : Gamer
    {
        SignedInGamer()
        {
        }

        public AvatarDescription Avatar { get; private set; }
        public GamerPresence Presence { get; private set; }
        public GamerPrivileges Privileges { get; private set; }
    }

    /// <summary>
    /// No profile is signed in on any controller.
    /// </summary>
    public class SignedInGamerCollection
    {
        public SignedInGamer this[PlayerIndex index]
        {
            get { return null; }
        }
    }

    public class AvatarDescription
    {
        AvatarDescription()
        {
        }

        public static AvatarDescription CreateRandom()
        {
            return new AvatarDescription();
        }
    }

    public enum AvatarAnimationPreset
    {
        Celebrate,
        Stand0,
        Wave,
    }

    public enum AvatarBone
    {
    }

    public struct AvatarExpression
    {
    }

    public class AvatarRenderer : IDisposable
    {
        public const int BoneCount = 71;

        public AvatarRenderer(AvatarDescription avatarDescription)
        {
        }

        public Matrix World { get; set; }
        public Matrix View { get; set; }
        public Matrix Projection { get; set; }

        public bool IsLoaded
        {
            get { return true; }
        }

        public void Draw(IList<Matrix> bones, AvatarExpression expression)
        {
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Every preset stands still in the bind pose (identity bone transforms) and loops on its
    /// length.
    /// </summary>
    public class AvatarAnimation
    {
        static readonly TimeSpan Length = TimeSpan.FromSeconds(4);
        TimeSpan position;

        public AvatarAnimation(AvatarAnimationPreset animationPreset)
        {
            BoneTransforms = new ReadOnlyCollection<Matrix>(Enumerable.Repeat(Matrix.Identity, AvatarRenderer.BoneCount).ToList());
        }

        public ReadOnlyCollection<Matrix> BoneTransforms { get; private set; }

        public AvatarExpression Expression
        {
            get { return new AvatarExpression(); }
        }

        public void Update(TimeSpan elapsedAnimationTime, bool loop)
        {
            position += elapsedAnimationTime;
            if (loop)
                position = TimeSpan.FromTicks(position.Ticks % Length.Ticks);
        }
    }
}

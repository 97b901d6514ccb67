/*
 * Loads every sound effect and one song from the game's content manager when constructed, and
 * plays them on request. The clips are held in static fields, so Play works through any instance,
 * but only after a constructor has run. A second construction loads them again and overwrites the
 * fields. Play(SoundFX) maps each enum value to its clip through a switch, and Play(Song) hands a
 * song to MediaPlayer.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PowerHour
{
    public class Sound : GameComponent
    {
        public enum SoundFX
        {
            bottle_1,//0
            bottle_2,//1
            can_1,//2
            can_2,//3
            liquid,//4
            bubble,//5
            button,
            drink,
            drink2,
            drink3,
            drink4,
            drink5,
            drink6
        };

        /// <summary>
        /// Each enum value has one matching field, filled in by the constructor.
        /// </summary>
        private static SoundEffect bottle_1;
        private static SoundEffect bottle_2;
        private static SoundEffect can_1;
        private static SoundEffect can_2;
        private static SoundEffect liquid;
        private static SoundEffect bubble;
        private static SoundEffect button;
        private static SoundEffect drink;
        private static SoundEffect drink2;
        private static SoundEffect drink3;
        private static SoundEffect drink4;
        private static SoundEffect drink5;
        private static SoundEffect drink6;

        /// <summary>
        /// Public so callers can pass it to Play(Song).
        /// </summary>
        public static Song minlong;

        

        /// <summary>
        /// Asset names are relative to the content root.
        /// </summary>
        public Sound(PowerHourGame G) 
            : base(G)
        {
            bottle_1 = G.Content.Load<SoundEffect>("sounds/bottle_pop_2");
            bottle_2 = G.Content.Load<SoundEffect>("sounds/bottle_pop_3");
            can_1 = G.Content.Load<SoundEffect>("sounds/can-open-1");
            can_2 = G.Content.Load<SoundEffect>("sounds/can-open-2");
            liquid = G.Content.Load<SoundEffect>("sounds/pouring_liquid_2");
            bubble = G.Content.Load<SoundEffect>("sounds/water-drop-1");
            button = G.Content.Load<SoundEffect>("sounds/metal_button");
            drink = G.Content.Load<SoundEffect>("sounds/drink/1");
            drink2 = G.Content.Load<SoundEffect>("sounds/drink/2");
            drink3 = G.Content.Load<SoundEffect>("sounds/drink/3");
            drink4 = G.Content.Load<SoundEffect>("sounds/drink/4");
            drink5 = G.Content.Load<SoundEffect>("sounds/drink/5");
            drink6 = G.Content.Load<SoundEffect>("sounds/drink/6");

            // Loaded as a Song rather than a SoundEffect, so it plays through MediaPlayer.
            minlong = G.Content.Load<Song>("sounds/long");

            
            
        }

        public void Play(Song theSong)
        {
            // MediaPlayer plays one song at a time, so this replaces any song already playing.
            MediaPlayer.Play(theSong);
        }

        public void Play(SoundFX theSound)
        {
            // A value outside the enum matches no case, and nothing plays.
            switch (theSound)
            {
              case Sound.SoundFX.bottle_1:
                    // SoundEffect.Play starts a fire-and-forget instance, so repeated calls can
                    // overlap.
                    bottle_1.Play();
                    break;
                   
              case Sound.SoundFX.bottle_2:
                    bottle_2.Play();
                    break;
                   
              case Sound.SoundFX.can_1:
                    can_1.Play();
                    break;
                   
              case Sound.SoundFX.can_2:
                    can_2.Play();
                    break;
                   

              case Sound.SoundFX.liquid:
                    liquid.Play();
                    break;
                   
    
              case Sound.SoundFX.bubble:
                    bubble.Play();
                    break;
                   
               case Sound.SoundFX.button:
                    button.Play();
                    break;
                // The six drink values each play a separate clip loaded from sounds/drink.
                case Sound.SoundFX.drink:
                    drink.Play();
                    break;
                case Sound.SoundFX.drink2:
                    drink2.Play();
                    break;
                case Sound.SoundFX.drink3:
                    drink3.Play();
                    break;
                case Sound.SoundFX.drink4:
                    drink4.Play();
                    break;
                case Sound.SoundFX.drink5:
                    drink5.Play();
                    break;
                case Sound.SoundFX.drink6:
                    drink6.Play();
                    break;
                     
            }
        }
    }
}

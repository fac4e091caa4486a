// Stand-in for the Windows Phone device: its 480x800 screen, its touch screen and its Back key.
// On the desktop the screen is a window, the left mouse button is the finger and Escape is Back.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace WindowsPhoneGame1
{
    /// <summary>
    /// Game1 played through the phone stand-in.
    /// </summary>
    public class Phone : Game1
    {
        const string SdlLibrary = "libSDL2-2.0.so.0";
        const int SdlJoystickTypeGameController = 1;
        const int SdlControllerButtonBack = 4;
        const uint SdlButtonLeftMask = 1;

        [DllImport(SdlLibrary)]
        static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport(SdlLibrary)]
        static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport(SdlLibrary)]
        static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport(SdlLibrary)]
        static extern void SDL_JoystickUpdate();
        [DllImport(SdlLibrary)]
        static extern uint SDL_GetMouseState(out int x, out int y);

        /// <summary>
        /// MonoGame's internal TouchPanel.AddEvent, which its own platforms feed touches with.
        /// </summary>
        static readonly MethodInfo addTouch = typeof(TouchPanel).GetMethod("AddEvent",
            BindingFlags.NonPublic | BindingFlags.Static, null,
            new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2) }, null);

        /// <summary>
        /// The virtual game controller whose Back button is the phone's Back key.
        /// </summary>
        IntPtr backKey;
        bool lastFinger = false;
        bool lastEscape = false;

        public Phone()
        {
            // The phone's screen is a 480x800 window here.
            ((GraphicsDeviceManager)Services.GetService(typeof(IGraphicsDeviceManager))).IsFullScreen = false;
            backKey = SDL_JoystickOpen(SDL_JoystickAttachVirtual(SdlJoystickTypeGameController, 0, 15, 0));
        }

        /// <summary>
        /// Feeds the mouse to the touch panel as finger 0 and Escape to the Back key, then runs
        /// the game's own update.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Mouse.GetState reads SDL's global mouse state, which on X11 does not follow the
            // pointer while a button is held, so the finger reads the window's mouse state.
            int x, y;
            bool finger = (SDL_GetMouseState(out x, out y) & SdlButtonLeftMask) != 0;
            if (finger || lastFinger)
            {
                TouchLocationState state = !finger ? TouchLocationState.Released
                    : lastFinger ? TouchLocationState.Moved : TouchLocationState.Pressed;
                addTouch.Invoke(null, new object[] { 0, state, new Vector2(x, y) });
            }
            lastFinger = finger;

            // The phone reports Back once a press, so only the frame in which Escape goes down
            // presses it.
            bool escape = Keyboard.GetState().IsKeyDown(Keys.Escape);
            SDL_JoystickSetVirtualButton(backKey, SdlControllerButtonBack, (byte)(escape && !lastEscape ? 1 : 0));
            SDL_JoystickUpdate();
            lastEscape = escape;

            base.Update(gameTime);
        }
    }
}

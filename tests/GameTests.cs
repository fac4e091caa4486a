/*
 * Plays the game in whole frames under xUnit: touches go in through MonoGame's internal
 * TouchPanel.AddEvent, Escape goes in through Keyboard's private key list, and Game1's private
 * fields are read and set by reflection. Each test builds a Phone with NewGame or Play, feeds
 * input with Touch, Tap, Throw or Back, and advances with RunOneFrame, so queued input reaches the
 * game at its next update. The high score is kept in SavedState.xml in isolated storage, which
 * WriteSave and ReadSave handle next to the game's own saving. TouchPanel and Keyboard state are
 * static, so every game in the process shares them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Reflection;
using System.Xml.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;

namespace WindowsPhoneGame1.Tests
{
    /// <summary>
    /// Plays the game frame by frame, one game at a time, so all tests stay in this one class.
    /// </summary>
    public class GameTests
    {
        /// <summary>
        /// AddEvent is static, so it is invoked with a null target; its arguments are touch id,
        /// state and position, and the tests always use id 0, the same finger Phone feeds from the
        /// mouse.
        /// </summary>
        static readonly MethodInfo addTouch = typeof(TouchPanel).GetMethod("AddEvent",
            BindingFlags.NonPublic | BindingFlags.Static, null,
            new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2) }, null);

        /// <summary>
        /// A new game, as Program creates it, after its first frame. One update a frame.
        /// </summary>
        static Phone NewGame()
        {
            Phone game = new Phone();
            // With the fixed time step off, updates follow calls rather than elapsed wall-clock
            // time, so a frame count passed by a test is a count of updates.
            game.IsFixedTimeStep = false;
            // The first RunOneFrame also initializes the game and loads its content, which is when
            // the start-up test sees the saved high score.
            game.RunOneFrame();
            return game;
        }

        /// <summary>
        /// A new game in play, reached by a tap on Play!.
        /// </summary>
        static Phone Play()
        {
            Phone game = NewGame();
            Tap(game, 375, 130);
            return game;
        }

        /// <summary>
        /// Looks the field up on Game1, not Phone, and the cast unboxes, so T must be the field's
        /// exact type, such as float for circleY; a misspelt name leaves GetField with null and the
        /// test fails at once.
        /// </summary>
        static T Get<T>(Game1 game, string field)
        {
            return (T)typeof(Game1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game);
        }

        /// <summary>
        /// Writes a private field directly, so a test can start the ball at a chosen position or
        /// speed without playing up to it.
        /// </summary>
        static void Set(Game1 game, string field, object value)
        {
            typeof(Game1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(game, value);
        }

        static bool InPlay(Game1 game)
        {
            // The confirm flag is not part of this check.
            return !Get<bool>(game, "menu") && !Get<bool>(game, "howtoplay") && !Get<bool>(game, "gameinfo");
        }

        /// <summary>
        /// With frames set to 0 the event only waits in the queue, which is how Tap puts Pressed
        /// and Released before the same update; later frames get no new event, and the tests rely
        /// on the touch staying down through them.
        /// </summary>
        static void Touch(Game1 game, TouchLocationState state, float x, float y, int frames = 1)
        {
            addTouch.Invoke(null, new object[] { 0, state, new Vector2(x, y) });
            for (int i = 0; i < frames; i++)
            {
                game.RunOneFrame();
            }
        }

        /// <summary>
        /// A finger that goes down and up between two frames: Pressed, then Released.
        /// </summary>
        static void Tap(Game1 game, float x, float y)
        {
            Touch(game, TouchLocationState.Pressed, x, y, 0);
            // The state checks after a tap run only once both frames have passed.
            Touch(game, TouchLocationState.Released, x, y, 2);
        }

        /// <summary>
        /// Holds at 240,700 until the ball rests under the finger, drags 200 px up and lets go.
        /// </summary>
        static void Throw(Game1 game)
        {
            // Moving from 700 to 500 is the 200 px drag, and Moved and Released each get a single
            // frame; the throw test then expects an upward speed below -10.
            Touch(game, TouchLocationState.Pressed, 240, 700, 40);
            Touch(game, TouchLocationState.Moved, 240, 500);
            Touch(game, TouchLocationState.Released, 240, 500);
        }

        /// <summary>
        /// Escape held for one frame, then let go.
        /// </summary>
        static void Back(Game1 game)
        {
            // The tests rely on Keyboard.GetState reporting the keys in this private static list,
            // so the next frame's Phone.Update sees Escape go down and presses the virtual Back
            // button for that frame only.
            List<Keys> keys = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            keys.Add(Keys.Escape);
            game.RunOneFrame();
            keys.Remove(Keys.Escape);
            // This frame sees Escape up, so Phone releases the button and clears lastEscape,
            // letting a later Back press again.
            game.RunOneFrame();
        }

        /// <summary>
        /// CreateFile replaces any earlier save, and the value goes in as given, so a test can
        /// store text that is no number.
        /// </summary>
        static void WriteSave(string highScore)
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            using (StreamWriter writer = new StreamWriter(store.CreateFile("SavedState.xml")))
            {
                writer.Write(new XElement("State", new XElement("HighScore", highScore)).ToString());
            }
        }

        static string ReadSave()
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            using (StreamReader reader = new StreamReader(store.OpenFile("SavedState.xml", FileMode.Open)))
            {
                // Returns the stored text, which tests compare with strings such as "0" or
                // high.ToString().
                return XDocument.Parse(reader.ReadToEnd()).Root.Element("HighScore").Value;
            }
        }

        [Fact]
        public void StartReadsTheHighScoreAndShowsTheMenu()
        {
            WriteSave("1234");
            using (Phone game = NewGame())
            {
                Assert.Equal(1234, Get<int>(game, "highscore"));
                Assert.True(Get<bool>(game, "menu"));
            }
        }

        [Fact]
        public void TapOnPlayStartsPlay()
        {
            using (Phone game = NewGame())
            {
                Tap(game, 375, 130);
                Assert.True(InPlay(game));
            }
        }

        [Fact]
        public void HoldPullsTheBallAndStartsTheRound()
        {
            WriteSave("4321");
            using (Phone game = Play())
            {
                // Writing 0 once play has begun means the final check can only read 4321 if the
                // hold itself writes back the high score loaded at start.
                WriteSave("0");
                Touch(game, TouchLocationState.Pressed, 240, 600, 30);
                // The finger is shifted 30 px to the ball's centre.
                Assert.InRange(Get<float>(game, "circleX"), 200, 220);
                Assert.InRange(Get<float>(game, "circleY"), 560, 580);
                // By the same 30 px shift, the finger at 100,300 puts the ball at about 70,270.
                Touch(game, TouchLocationState.Moved, 100, 300, 30);
                Assert.InRange(Get<float>(game, "circleX"), 60, 80);
                Assert.InRange(Get<float>(game, "circleY"), 260, 280);

                int[] stars = Get<int[]>(game, "starlocs");
                // Holding the ball deals a new set of stars, so every entry is nonzero, and the
                // score starts again from 0.
                Assert.All(stars, s => Assert.NotEqual(0, s));
                Assert.Equal(0, Get<int>(game, "score"));
                Assert.Equal("4321", ReadSave());
            }
        }

        [Fact]
        public void ThrownBallFallsScoresHeightAndCollectsStars()
        {
            using (Phone game = Play())
            {
                Throw(game);
                float y = Get<float>(game, "circleY");
                float velocityY = Get<float>(game, "circleVelocityY");
                int score = Get<int>(game, "score");
                Assert.True(velocityY < -10 && y > 100, "the ball climbs");

                // Under gravity, then damped, as one frame of flight moves it.
                velocityY += Get<float>(game, "gravity");
                // The exact float checks after the frame need the game's order of steps: add
                // gravity first, then multiply by this damping factor.
                velocityY *= Get<float>(game, "friction") + .035f;
                // A star where the ball arrives, and none elsewhere.
                int[] stars = Get<int[]>(game, "starlocs");
                // Get returns the game's own array, so clearing it and setting the first two
                // entries to the ball's landing x and y changes the stars the game sees.
                Array.Clear(stars);
                stars[0] = (int)Get<float>(game, "circleX");
                stars[1] = (int)(y + velocityY);

                game.RunOneFrame();
                Assert.Equal(velocityY, Get<float>(game, "circleVelocityY"));
                Assert.Equal(y + velocityY, Get<float>(game, "circleY"));
                // Height gained scores three points a pixel, cut to whole numbers, plus 1000 for
                // the star: with y 300.7 and velocityY -20 the ball reaches 280.7, 300 - 280.7 =
                // 19.3 gives 19 * 3 = 57, and the total rises by 1057.
                Assert.Equal(score + (int)((int)y - (y + velocityY)) * 3 + 1000, Get<int>(game, "score"));
                // The collected star is zeroed, so every entry ends at 0.
                Assert.All(stars, s => Assert.Equal(0, s));
            }
        }

        [Fact]
        public void ScoreAboveHighIsSavedAtTheNextHoldAndReadBack()
        {
            WriteSave("0");
            int high;
            using (Phone game = Play())
            {
                Throw(game);
                int score = Get<int>(game, "score");
                Assert.True(score > 0);
                // In flight the high score in memory follows the score while the file still holds
                // 0.
                Assert.Equal(score, Get<int>(game, "highscore"));
                Assert.Equal("0", ReadSave());
                // The first frame of the hold still flies and may score; the second holds.
                Touch(game, TouchLocationState.Pressed, 240, 700, 2);
                high = Get<int>(game, "highscore");
                Assert.True(high >= score);
                Assert.Equal(high.ToString(), ReadSave());
            }
            // A new game reads the saved value back at its first frame.
            using (Phone game = NewGame())
            {
                Assert.Equal(high, Get<int>(game, "highscore"));
            }
        }

        [Theory]
        [InlineData("howtoplay", 170)]
        [InlineData("gameinfo", 210)]
        public void InfoScreenOpensFromItsRowAndLeavesToMenuOrPlay(string screen, float row)
        {
            using (Phone game = NewGame())
            {
                // At x 100, row 170 opens how to play and row 210 opens game info.
                Tap(game, 100, row);
                Assert.True(Get<bool>(game, screen));
                Assert.False(Get<bool>(game, "menu"));

                // "Go to menu"
                Tap(game, 100, 130);
                Assert.False(Get<bool>(game, screen));
                Assert.True(Get<bool>(game, "menu"));

                Tap(game, 100, row);
                // From an info screen, 375,130 starts play without going back through the menu
                // first.
                Tap(game, 375, 130);
                Assert.True(InPlay(game));
            }
        }

        [Fact]
        public void ClearHighScoreAsksFirst()
        {
            WriteSave("500");
            using (Phone game = NewGame())
            {
                // Row 250 is the clear-high-score entry, which only raises the question.
                Tap(game, 100, 250);
                Assert.True(Get<bool>(game, "confirm"));
                // No
                Tap(game, 400, 280);
                Assert.False(Get<bool>(game, "confirm"));
                Assert.Equal(500, Get<int>(game, "highscore"));

                Tap(game, 100, 250);
                // Yes
                Tap(game, 400, 250);
                Assert.False(Get<bool>(game, "confirm"));
                Assert.Equal(0, Get<int>(game, "highscore"));
                // Yes zeroes the score as well and writes 0 to the save.
                Assert.Equal(0, Get<int>(game, "score"));
                Assert.Equal("0", ReadSave());
            }
        }

        [Fact]
        public void MenuCornerInPlayOpensTheMenu()
        {
            using (Phone game = Play())
            {
                // The bottom-right corner of the 480x800 screen holds the menu button during play.
                Tap(game, 440, 785);
                Assert.True(Get<bool>(game, "menu"));
            }
        }

        [Fact]
        public void BackReturnsToTheMenuAndExitsFromIt()
        {
            WriteSave("0");
            using (Phone game = NewGame())
            {
                bool exiting = false;
                // Only records the exit, so the test can still read the game's fields afterwards.
                game.Exiting += (sender, e) => exiting = true;

                Tap(game, 100, 170);
                Back(game);
                Assert.True(Get<bool>(game, "menu"));
                Assert.False(Get<bool>(game, "howtoplay"));

                Tap(game, 375, 130);
                Throw(game);
                // Back during play goes to the menu and does not exit.
                Back(game);
                Assert.True(Get<bool>(game, "menu"));
                Assert.False(exiting);

                // Back at the menu exits.
                Back(game);
                Assert.True(exiting);
                // The last round's high score is saved on the way out.
                int high = Get<int>(game, "highscore");
                Assert.True(high > 0);
                Assert.Equal(high.ToString(), ReadSave());
            }
        }

        [Fact]
        public void FloorBounceStopsScoringUntilTheNextRelease()
        {
            using (Phone game = Play())
            {
                // Just above the floor and falling at 10 px a frame, the ball bounces within the
                // three frames below.
                Set(game, "circleY", 740f);
                Set(game, "circleVelocityY", 10f);
                for (int i = 0; i < 3; i++)
                {
                    game.RunOneFrame();
                }
                // Bounced and rising, yet nothing scored.
                Assert.True(Get<float>(game, "circleY") < 740);
                Assert.Equal(0, Get<int>(game, "score"));

                // Releasing the finger turns scoring back on.
                Tap(game, 240, 400);
                Assert.True(Get<bool>(game, "keepscoring"));
            }
        }

        [Fact]
        public void CollectedStarScoresNoMore()
        {
            using (Phone game = Play())
            {
                // Collected stars sit at 0,0: the ball goes there.
                Array.Clear(Get<int[]>(game, "starlocs"));
                // With no speed the ball hardly moves this frame, so it stays among stars that
                // read 0,0, and a score of 0 shows zeroed entries count as collected.
                Set(game, "circleX", 5f);
                Set(game, "circleY", 5f);
                Set(game, "circleVelocityX", 0f);
                Set(game, "circleVelocityY", 0f);
                game.RunOneFrame();
                Assert.Equal(0, Get<int>(game, "score"));
            }
        }

        [Theory]
        [InlineData(-5f, -10f)]
        [InlineData(430f, 10f)]
        public void WallsTurnTheBallBack(float x, float velocityX)
        {
            using (Phone game = Play())
            {
                Set(game, "circleX", x);
                Set(game, "circleVelocityX", velocityX);
                game.RunOneFrame();
                // The case at -5 moves left and the case at 430 moves right; after the frame the
                // horizontal speed has the opposite sign.
                Assert.Equal(-Math.Sign(velocityX), Math.Sign(Get<float>(game, "circleVelocityX")));
                Assert.InRange(Get<float>(game, "circleX"), 0, 420);
            }
        }

        [Fact]
        public void MissingOrBadSaveKeepsTheHighScore()
        {
            WriteSave("77");
            using (Phone game = NewGame())
            {
                using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    store.DeleteFile("SavedState.xml");
                }
                // With no file to read, LoadFromFile leaves the high score already in memory.
                game.LoadFromFile();
                Assert.Equal(77, Get<int>(game, "highscore"));

                WriteSave("many");
                // A HighScore that is no number also leaves 77 in place.
                game.LoadFromFile();
                Assert.Equal(77, Get<int>(game, "highscore"));
            }
        }
    }
}

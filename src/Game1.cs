/*
 * Runs a one-screen ball-throwing game with a text menu, two info screens and a saved high score.
 * Each Update reads the Back button and touch input to switch between screens, which are held in
 * boolean flags. While playing, it steps the ball physics in one of two modes: a spring-like pull
 * toward the finger while the ball is held, or gravity, damping and wall bounces once it is
 * released. Points come from upward travel and from touching stars. Draw picks the screen from the
 * same flags and also raises the high score, which is read from an XML file in isolated storage at
 * Initialize and written back on several events.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using System.IO.IsolatedStorage;
using System.Xml.Linq;
using System.IO;

namespace WindowsPhoneGame1
{
    /// <summary>
    /// Update and Draw share all state through fields; menu, howtoplay and gameinfo choose the
    /// screen, and play is active only when all three are false.
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        Texture2D ball;
        Texture2D star;
        /// <summary>
        /// Holds twenty stars as x,y pairs at even and odd indexes. An x of zero marks a star as
        /// collected or not yet placed, so the array stays all zero and no stars show until upStars
        /// runs on the first hold.
        /// </summary>
        int[] starlocs = new int[40];
        private Random random = new Random();

        string fingerstringerX;
        string fingerstringerY;
        /// <summary>
        /// Target point the ball is pulled toward while held. A press stores the raw touch point,
        /// while a move stores it shifted 30 pixels left and up.
        /// </summary>
        float fingerX = 0;
        float fingerY = 0;

        /// <summary>
        /// In the air the per-frame multiplier is friction plus .035, or .985; in hand it is
        /// friction divided by 1.3 or 1.4.
        /// </summary>
        float friction = .95f;
        /// <summary>
        /// Added to vertical velocity on airborne frames; positive Y points down the screen.
        /// </summary>
        float gravity = .7f;

        /// <summary>
        /// Top-left draw position of the ball. Both modes clamp it to 0 through 420 horizontally
        /// and keep it near a floor band of 730 to 745.
        /// </summary>
        float circleX = 150;
        float circleY = 150;

        float circleVelocityX = 0;
        float circleVelocityY = 0;

        /// <summary>
        /// True means the ball is free. Only a touch Moved event makes it false, so a tap without
        /// dragging never picks the ball up.
        /// </summary>
        bool released = true;
        /// <summary>
        /// Becomes true once the finger comes within 50 pixels on both axes during a hold, and
        /// stays true until release to keep the stiffer pull.
        /// </summary>
        bool snapped = false;
        /// <summary>
        /// Set on every airborne frame and by Back, and cleared on the first held frame after the
        /// stars are reshuffled and the file is saved, so that work happens once per pickup.
        /// </summary>
        bool newgame = true;
        bool menu = true;
        bool howtoplay = false;
        bool gameinfo = false;
        /// <summary>
        /// While true, the menu shows the Yes/No prompt for clearing the high score and Update
        /// tests its tap regions.
        /// </summary>
        bool confirm = false;
        /// <summary>
        /// Cleared when the ball hits the floor and restored on release, so bounces after the first
        /// floor contact earn no height points.
        /// </summary>
        bool keepscoring = true;

        SpriteFont Font1;

        int score = 0;
        /// <summary>
        /// Holds the ball Y before this frame's move, truncated to int, and is used to measure
        /// upward travel.
        /// </summary>
        int scorer = 0;
        int highscore = 0;

        public Game1()
        {
            //Graphics
            graphics = new GraphicsDeviceManager(this);
            //Video
            graphics.PreferredBackBufferWidth = 480;
            // The fixed 480 by 800 portrait buffer is what every hard-coded touch region and draw
            // position in Update and Draw assumes.
            graphics.PreferredBackBufferHeight = 800;
            graphics.IsFullScreen = true;
            graphics.SupportedOrientations = DisplayOrientation.Portrait;
            //Resources
            Content.RootDirectory = "Content";
            //Frame Rate
            TargetElapsedTime = TimeSpan.FromTicks(333333); //30fps
            // While the game is inactive, it waits a second between frames.
            InactiveSleepTime = System.TimeSpan.FromSeconds(1);
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // Loading before base.Initialize sets highscore before the first Draw shows it.
            LoadFromFile();
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);
            ball = Content.Load<Texture2D>("red-ball");
            star = Content.Load<Texture2D>("star3");
            // Draw measures this font every frame, so it must be loaded before drawing starts.
            Font1 = Content.Load<SpriteFont>("Courier New");
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Allows the game to exit
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
            {
                // Back exits only from the main menu, saving the high score first. From any other
                // screen it returns to the menu and flags a new game, so the stars are reshuffled
                // on the next hold.
                if (menu)
                {
                    SaveToFile();
                    this.Exit();
                }
                else
                {
                    menu = true;
                    howtoplay = false;
                    gameinfo = false;
                    confirm = false;
                    newgame = true;
                }
            }

            // Every touch point this frame is handled in turn, so with several fingers the later
            // ones overwrite the shared finger fields and flags.
            TouchCollection touches = TouchPanel.GetState();
            foreach (TouchLocation location in touches)
            {
                switch (location.State)
                {
                    case TouchLocationState.Pressed:
                        fingerX = location.Position.X;
                        fingerstringerX = fingerX.ToString();
                        fingerY = location.Position.Y;
                        fingerstringerY = fingerY.ToString(); 
                        // This bottom-right corner lies under the Menu label drawn during play.
                        // Because it sets menu first, the menu region checks below run on the same
                        // press.
                        if (fingerX > 385 && fingerY > 755)
                        {
                            menu = true;
                        }
                        if (menu)
                        {
                            // Tap region around the Play! label at (375,120). Leaving the menu
                            // with the other flags false starts play.
                            if (fingerX > 320 && fingerX < 430 && fingerY < 150 && fingerY > 110)
                            {
                                menu = false;
                            }
                            // The rows left of x 220 are How to play at 150 to 190, Game info at
                            // 190 to 230 and Clear high score at 230 to 270. They match labels
                            // drawn at y 170, 210 and 250.
                            if (fingerX < 220 && fingerY < 150+40 && fingerY > 150)
                            {
                                menu = false;
                                howtoplay = true;
                            }
                            if (fingerX < 220 && fingerY < 150+80 && fingerY > 150+40)
                            {
                                menu = false;
                                gameinfo = true;
                            }
                            if (fingerX < 220 && fingerY < 150 + 120 && fingerY > 150 + 80)
                            {
                                confirm = true;
                            }
                            // This runs on the same press that opens the prompt. Yes (x 370 to
                            // 420, y 230 to 265) and No (y 265 to 300) lie right of the Clear row,
                            // so one tap cannot both open and answer it.
                            if (confirm)
                            {
                                if (fingerX > 280 + 90 && fingerX < 280 + 140 && fingerY < 150 + 115 && fingerY > 150 + 80)
                                {
                                    // Yes zeroes both scores and saves at once so the cleared
                                    // value persists.
                                    score = 0;
                                    highscore = 0;
                                    confirm = false;
                                    SaveToFile();
                                }
                                if (fingerX > 280 + 90 && fingerX < 280 + 140 && fingerY < 150 + 150 && fingerY > 150 + 115)
                                {
                                    confirm = false;
                                }
                            }
                        }else if(howtoplay){
                            // The left region is the Go to menu label. The right region matches
                            // Play! and goes straight into play, because menu is already false.
                            if (fingerX < 240 && fingerY < 150 && fingerY > 110)
                            {
                                howtoplay = false;
                                menu = true;
                            }
                            if (fingerX > 320 && fingerX < 430 && fingerY < 150 && fingerY > 110)
                            {
                                howtoplay = false;
                            }
                        }else if(gameinfo){
                            if (fingerX < 240 && fingerY < 150 && fingerY > 110)
                            {
                                gameinfo = false;
                                menu = true;
                            }
                            if (fingerX > 320 && fingerX < 430 && fingerY < 150 && fingerY > 110)
                            {
                                gameinfo = false;
                            }
                        }
                        break;

                    case TouchLocationState.Released:
                        // Lifting a finger frees the ball and resets the snap and the scoring gate
                        // for the next throw.
                        released = true;
                        snapped = false;
                        keepscoring = true;
                        break;

                    case TouchLocationState.Moved:
                        // Moves only change the target point. Setting released false here is what
                        // turns a drag into a hold.
                        fingerX = location.Position.X - 30;
                        fingerY = location.Position.Y - 30;
                        released = false;
                        break;


                }
            }


            //MENU OR NEW GAME
            if(!menu && !gameinfo && !howtoplay)
            {
                if (released) //in air
                {
                    newgame = true;
                    // Gravity applies while the ball falls faster than 3 or sits above 735. A slow
                    // ball at the floor instead has its vertical speed divided by 1.075 so it
                    // settles; for example, a vY of 2 at y 740 becomes about 1.86, then about 1.83
                    // after damping.
                    if (circleVelocityY > 3 || circleY < 735)
                    {
                        circleVelocityY += gravity;
                    }
                    else
                    {
                        circleVelocityY = circleVelocityY / 1.075f;
                    }
                    // Air damping example: a vY of -20 gains gravity to -19.3, then becomes about
                    // -19.01.
                    circleVelocityX *= friction + .035f;
                    circleVelocityY *= friction + .035f;

                    // Leaving the top puts the ball at 740 with velocity unchanged, so a rising
                    // ball keeps moving up from the bottom band.
                    if (circleY < 0)
                    {
                        circleY = 740;
                    }
                    // The side walls clamp the position, point horizontal velocity back inward and
                    // halve both components.
                    if (circleX < 0)
                    {
                        circleVelocityY = circleVelocityY / 2;
                        circleVelocityX = Math.Abs(circleVelocityX) / 2;
                        circleX = 0;
                    }
                    // At the floor, Y resets to 740, vertical velocity is reversed and halved, and
                    // horizontal velocity is divided by 1.5. Height scoring then stops for this
                    // throw.
                    if (circleY > 745)
                    {
                        circleVelocityX = circleVelocityX / 1.5f;
                        circleVelocityY = -circleVelocityY * .5f;
                        circleY = 740;
                        keepscoring = false;
                    }
                    if (circleX > 420)
                    {
                        circleVelocityY = circleVelocityY / 2;
                        circleVelocityX = -Math.Abs(circleVelocityX) / 2;
                        circleX = 420;
                    }
                    // Example: if Y goes from 500 to 480, the rise is 20 pixels and adds 60
                    // points. The cast truncates the float gap before it is tripled.
                    scorer = (int)circleY;
                    // Zeroing slow motion near the floor lets the ball come to rest there instead
                    // of creeping.
                    if (Math.Abs(circleVelocityY) < 3 && circleY > 735)
                    {
                        circleVelocityY = 0;
                    }
                    circleX += circleVelocityX;
                    circleY += circleVelocityY;
                    if (scorer - circleY > 0 && keepscoring)
                    {
                        score += (int)(scorer - circleY) * 3;
                    }

                    for (int i = 0; i < starlocs.Length; i += 2)
                    {
                        // Subtracting 10 and comparing with 40 means a hit when both axis
                        // distances between the star and ball corners are under 50.
                        if (Math.Abs(starlocs[i] - circleX) - 10 < 40 && Math.Abs(starlocs[i + 1] - circleY) - 10 < 40)
                        {
                            // Only a placed star pays 1000. Zeroing both coordinates hides it in
                            // Draw; a zeroed entry can match again near (0,0) but scores nothing.
                            if (starlocs[i] != 0)
                            {
                                score += 1000;
                            }
                            starlocs[i] = 0;
                            starlocs[i + 1] = 0;
                        }
                    }
                }
                else // in hand
                {
                    // Score resets on every held frame, so each throw scores from zero and only
                    // highscore carries the best result.
                    score = 0;
                    if (newgame)
                    {
                        // The save here writes any high score raised by the previous throw.
                        upStars();
                        SaveToFile();
                        newgame = false;
                    }
                    if (Math.Abs(fingerX - circleX) < 50 && Math.Abs(fingerY - circleY) < 50)
                    {
                        snapped = true;
                    }
                    if (snapped)
                    {
                        // When snapped, a fifth of the gap is added and damped by about .731;
                        // otherwise it is a twentieth and about .679. Example: with the finger 100
                        // pixels right and vX 0, unsnapped vX becomes 5 and then about 3.39.
                        circleVelocityX += (fingerX - circleX) / 5;
                        circleVelocityY += (fingerY - circleY) / 5;
                        circleVelocityX *= friction / 1.3f;
                        circleVelocityY *= friction / 1.3f;
                    }
                    else
                    {
                        circleVelocityX += (fingerX - circleX) / 20;
                        circleVelocityY += (fingerY - circleY) / 20;
                        circleVelocityX *= friction / 1.4f;
                        circleVelocityY *= friction / 1.4f;
                    }
                    // Held-mode bounds are softer. The top sends the ball down at a quarter speed
                    // from y 10, the floor sends it up at a quarter speed from 730, and the sides
                    // reflect at full speed.
                    if (circleY < 0)
                    {
                        circleVelocityX = circleVelocityX / 1.1f;
                        circleVelocityY = Math.Abs(circleVelocityY / 4);
                        circleY = 10;
                    }
                    if (circleX < 0)
                    {
                        circleVelocityX = Math.Abs(circleVelocityX);
                        circleX = 0;
                    }
                    if (circleY > 740)
                    {
                        circleVelocityX = circleVelocityX / 1.1f;
                        circleVelocityY = -Math.Abs(circleVelocityY / 4);
                        circleY = 730;
                    }
                    if (circleX > 420)
                    {
                        circleVelocityX = -Math.Abs(circleVelocityX);
                        circleX = 420;
                    }
                    circleX += circleVelocityX;
                    circleY += circleVelocityY;

                }
                // base.Update is reached only while playing.
                base.Update(gameTime);
            }
        }

        protected void upStars()
        {
            // Next excludes its upper bound, so x falls in 1 to 449 and y in 110 to 749. A fresh
            // star therefore never has an x of zero.
            for (int i = 0; i < starlocs.Length; i += 2)
            {
                starlocs[i] = random.Next(1, 450);
                starlocs[i+1] = random.Next(110, 750);
            }
        }

        /// <summary>
        /// This is the place to save the information
        /// </summary>
        public void SaveToFile()
        {
            // FileMode.Create below replaces any earlier content with a State root holding only
            // HighScore.
            string filename = "SavedState.xml";
            // Create a new isolated storage instance based on the apps settings. 
            using (IsolatedStorageFile appStorage =
            IsolatedStorageFile.GetUserStoreForApplication())
            {
                // Open Document File
                using (IsolatedStorageFileStream rawStream =
                    new IsolatedStorageFileStream(filename,
                        System.IO.FileMode.Create, appStorage))
                {
                    // Wrap the file system stream.
                    using (StreamWriter writer = new StreamWriter(rawStream))
                    {
                        // Store information using Linq to XML
                        XDocument myState = new XDocument(
                            new XDeclaration("1.0", "utf-8", "yes"),
                            new XElement("State",
                                  new XElement("HighScore", highscore.ToString())
                                  ));
                        // Write New xml
                        writer.Write(myState.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Each State element whose HighScore parses as an int overwrites highscore, so the last
        /// valid one wins. A missing element casts to null, TryParse rejects it, and highscore
        /// keeps its current value.
        /// </summary>
        public void LoadFromFile()
        {
            // Parse the Xml and Fill object
            string filename = "SavedState.xml";
            try
            {
                // Create a new isolated storage instance based on the apps settings. 
                using (IsolatedStorageFile appStorage =
                    IsolatedStorageFile.GetUserStoreForApplication())
                {
                    // Open Document File
                    using (IsolatedStorageFileStream fileStream =
                        new IsolatedStorageFileStream(filename,
                            System.IO.FileMode.Open, appStorage))
                    {
                        using (StreamReader reader = new StreamReader(fileStream))
                        {
                            string textData = reader.ReadToEnd();
                            XDocument doc = XDocument.Parse(textData);
                            // Using Linq To XML to read data from the .xml file
                            var items =
                                from element in doc.Descendants("State")
                                select (string)element.Element("HighScore");
                            // Create a tempory varable to store our int
                            int newInt = 0;
                            // Get our stored int 
                            foreach (string s in items)
                            {
                                if (int.TryParse(s, out newInt))
                                {
                                    highscore = newInt;
                                }
                            }
                        }

                    }
                }
            }
            // If the file is new , we end up the isolated storage exception as
            // now file has been created , So we can block the exception or handle it
            catch (IsolatedStorageException)
            {
            }
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // Gray background for text screens, black for play.
            if(menu || gameinfo || howtoplay){
                GraphicsDevice.Clear(Color.DimGray);
            }else{
                GraphicsDevice.Clear(Color.Black);
            }

            spriteBatch.Begin();
            string scoreShow = "Score: ";
            string highShow = "High: ";
            string menuShow = "Menu";
            string playShow = "Play!";
            string backShow = "Go to menu";
            string howShow = "How to play";
            string infoShow = "Game info";
            string instr11 = "Try to throw the ball as high";
            string instr12 = "as you can!";
            string instr21 = "Click and hold anywhere on the";
            string instr22 = "screen and the ball will come";
            string instr23 = "to you.";
            string instr31 = "Drag to get some speed and";
            string instr32 = "release to throw.";
            string instr41 = "Watch the walls, they will slow";
            string instr42 = "you down.";
            string instr51 = "Collect stars for bonus points!";
            string info1 = "Version 1.0";
            string info2 = "Contact: support@games.example";
            string conf1 = "Clear high score";
            string conf2 = "Really?";
            string conf3 = "Yes";
            string conf4 = "No";
            scoreShow += score.ToString();
            highShow += highscore;
            // Each origin is half the measured text size. fontOrigin3, taken from Menu, is reused
            // for every other label, so those labels share one offset instead of each being
            // centred.
            Vector2 fontOrigin = Font1.MeasureString(scoreShow) / 2;
            Vector2 fontOrigin2 = Font1.MeasureString(highShow) / 2;
            Vector2 fontOrigin3 = Font1.MeasureString(menuShow) / 2;
            Vector2 fontOrigin5 = Font1.MeasureString(playShow) / 2;
            
            // The high score is updated here in Draw rather than in Update, so it can lag one
            // frame behind the score. It reaches the file through SaveToFile on the next hold, a
            // clear or Back on the menu.
            if (score > highscore)
            {
                highscore = score;
            }
            

            // Screens are chosen in the same order Update tests them: menu, then how to play, then
            // game info, otherwise play.
            if (menu)
            {
                spriteBatch.DrawString(Font1, menuShow, new Vector2(75, 120), Color.Cornsilk, 0, fontOrigin3, 1, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(Font1, playShow, new Vector2(375, 120), Color.LawnGreen, 0, fontOrigin5, 1, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(Font1, howShow, new Vector2(75, 170), Color.Yellow, 0, fontOrigin3, .75f, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(Font1, infoShow, new Vector2(75, 210), Color.Coral, 0, fontOrigin3, .75f, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(Font1, scoreShow, new Vector2(365, 30), Color.Cyan, 0, fontOrigin, 1.1f, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(Font1, highShow, new Vector2(365, 60), Color.Cyan, 0, fontOrigin2, 1.1f, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(Font1, conf1, new Vector2(70, 250), Color.DarkBlue, 0, fontOrigin3, .65f, SpriteEffects.None, 0.5f);
            
                if (confirm)
                {
                    // Yes at (400,250) and No at (400,290) sit inside the tap regions Update tests
                    // while confirm is set.
                    spriteBatch.DrawString(Font1, conf2, new Vector2(280, 250), Color.Black, 0, fontOrigin3, .65f, SpriteEffects.None, 0.5f);
                    spriteBatch.DrawString(Font1, conf3, new Vector2(280+120, 250), Color.DarkGreen, 0, fontOrigin3, .8f, SpriteEffects.None, 0.5f);
                    spriteBatch.DrawString(Font1, conf4, new Vector2(280+120, 250+40), Color.Red, 0, fontOrigin3, .8f, SpriteEffects.None, 0.5f);
                }
            }
            else if (howtoplay)
            {
                spriteBatch.DrawString(Font1, howShow + ":", new Vector2(75, 170), Color.Yellow, 0, fontOrigin3, .8f, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(Font1, instr11, new Vector2(75, 210), Color.Yellow, 0, fontOrigin3, .7f, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(Font1, instr12, new Vector2(75, 235), Color.Yellow, 0, fontOrigin3, .7f, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(Font1, instr21, new Vector2(75, 280), Color.Yellow, 0, fontOrigin3, .7f, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(Font1, instr22, new Vector2(75, 305), Color.Yellow, 0, fontOrigin3, .7f, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(Font1, instr23, new Vector2(75, 330), Color.Yellow, 0, fontOrigin3, .7f, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(Font1, instr31, new Vector2(75, 370), Color.Yellow, 0, fontOrigin3, .7f, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(Font1, instr32, new Vector2(75, 395), Color.Yellow, 0, fontOrigin3, .7f, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(Font1, instr41, new Vector2(75, 445), Color.Yellow, 0, fontOrigin3, .7f, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(Font1, instr42, new Vector2(75, 470), Color.Yellow, 0, fontOrigin3, .7f, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(Font1, instr51, new Vector2(75, 510), Color.Yellow, 0, fontOrigin3, .7f, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(Font1, playShow, new Vector2(375, 120), Color.LawnGreen, 0, fontOrigin5, 1, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(Font1, scoreShow, new Vector2(365, 30), Color.Cyan, 0, fontOrigin, 1.1f, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(Font1, highShow, new Vector2(365, 60), Color.Cyan, 0, fontOrigin2, 1.1f, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(Font1, backShow, new Vector2(75, 120), Color.Cornsilk, 0, fontOrigin3, 1, SpriteEffects.None, 0.5f);
            }
            else if (gameinfo)
            {
                spriteBatch.DrawString(Font1, infoShow + ":", new Vector2(75, 170), Color.Coral, 0, fontOrigin3, .8f, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(Font1, info1, new Vector2(75, 210), Color.Coral, 0, fontOrigin3, .7f, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(Font1, info2, new Vector2(75, 240), Color.Coral, 0, fontOrigin3, .7f, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(Font1, playShow, new Vector2(375, 120), Color.LawnGreen, 0, fontOrigin5, 1, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(Font1, scoreShow, new Vector2(365, 30), Color.Cyan, 0, fontOrigin, 1.1f, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(Font1, highShow, new Vector2(365, 60), Color.Cyan, 0, fontOrigin2, 1.1f, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(Font1, backShow, new Vector2(75, 120), Color.Cornsilk, 0, fontOrigin3, 1, SpriteEffects.None, 0.5f);
            }
            else
            {
                // The ball and stars are drawn from their top-left positions. A star with either
                // coordinate zero is treated as collected and skipped.
                spriteBatch.Draw(ball, new Vector2(circleX, circleY), Color.White);
                for (int i = 0; i < starlocs.Length; i+=2)
                {
                    if (starlocs[i] != 0 && starlocs[i + 1] != 0)
                    {
                        spriteBatch.Draw(star, new Vector2(starlocs[i], starlocs[i + 1]), null, Color.White);
                    }
                }
                spriteBatch.DrawString(Font1, scoreShow, new Vector2(365, 30), Color.Cyan, 0, fontOrigin, 1.1f, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString(Font1, highShow, new Vector2(365, 60), Color.Cyan, 0, fontOrigin2, 1.1f, SpriteEffects.None, 0.5f);
                // This Menu label sits at the bottom right over the tap corner Update checks.
                spriteBatch.DrawString(Font1, menuShow, new Vector2(440, 785), Color.Cornsilk, 0, fontOrigin3, .8f, SpriteEffects.None, 0.5f);
            }
            spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}

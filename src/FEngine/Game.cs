/*
 * Drives a game session. Init reads the canvas size, builds the actor, stage and collision
 * managers, starts the chosen game loop and then calls Main so the subclass can populate the
 * scene. Each loop tick arrives as a TimeSpan, is converted to seconds and runs Update. Update
 * draws through the stage manager, updates actors, checks collisions when a collision manager
 * exists, and finally calls Actions. GameLoopType and MillisecondsDuration must be set before
 * Init, since SetGameLoopType reads them only there.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FEngine.Timers;

namespace FEngine
{
    public abstract class Game
    {
        protected gameLoop_t gameLoopType;

        /// <summary>
        /// Null until Init; Reset calls Start on it directly, so Reset requires a prior Init.
        /// </summary>
        protected GameLoop gameLoop = null;
        protected double millisecondsDuration = 0;

        protected String name;  //nombre del juego, sólo para llevar el control con varios juegos
        protected int h_map, w_map;   //alto y ancho del mapa/escenario

        protected FrameworkElement targetElement = null;
        protected Canvas mapCanvas;

        public ActorManager actor_manager = null;
        public StageManager stage_manager = null;
        public CollisionManager collision_manager = null;

        #region properties
        public GameLoop GameLoop
        {
            get { return gameLoop; }
        }

        public gameLoop_t GameLoopType
        { 
            set { gameLoopType = value; }
        }

        public double MillisecondsDuration
        {
            set { millisecondsDuration = value; }
        }

        public Canvas MapCanvas
        {
            get { return mapCanvas; }
            set { mapCanvas = value; }
        }

        public FrameworkElement TargetElement
        {
            get { return targetElement; }
            set { 
                targetElement = value;
                targetElement.GotFocus += new RoutedEventHandler(Page_GotFocus);
                targetElement.LostFocus += new RoutedEventHandler(Page_LostFocus);
            }
        }

        public String Name
        {
            get { return name; }
            set { name = value; }
        }
        #endregion properties

        public Game()
        {
            this.targetElement = null;
            actor_manager = null;
            stage_manager = null;
            collision_manager = null;
            mapCanvas = new Canvas();
            // CompositionTarget is the default loop, used unless GameLoopType is changed before
            // Init.
            gameLoopType = gameLoop_t.COMPOSITIONTARGET;
        }

        public virtual void Init()
        {
            // ActualHeight and ActualWidth are zero before the canvas has been laid out;
            // StageManager then leaves the canvas size unchanged.
            h_map = (int)MapCanvas.ActualHeight;
            w_map = (int)MapCanvas.ActualWidth;

            // The managers are created before the loop starts because the first tick already calls
            // into stage_manager and actor_manager.
            CreateActorManager();
            CreateStageManager();
            CreateCollisionManager();
            SetGameLoopType();
            Start();
        }

        public virtual void Reset()
        {
            for (int x = 0; x < actor_manager.Actors.Count; x++)
            {
                actor_manager.Del(actor_manager.Actors[x]);
            }

            gameLoop.Start();
            Start();
        }

        public virtual void Main()
        {

        }

        private void CreateActorManager()
        {
            actor_manager = new ActorManager(this);

        }

        private void CreateStageManager()
        {
            stage_manager = new StageManager(this, w_map, h_map);
        }

        private void CreateCollisionManager()
        {
            collision_manager = new CollisionManager(this);
        }

        private void Start()
        {
            Main();
        }

        /// <summary>
        /// Cada vez que se hará invocado este método, en el flujo principal del
        /// videojuego.  
        /// </summary>
        /// <param name="elapsed">
        /// Tiempo que ha trancurrido (en segundos) desde que se hizo la 
        /// última invocación a este método. 
        /// </param>
        protected virtual void Update(double elapsed)
        {
            // Stage drawing comes before the actor update in the same tick, so what is drawn is
            // the state left by the previous tick.
            stage_manager.Update();
            actor_manager.Update(elapsed);

            if(collision_manager!=null)
                collision_manager.Update();

            Actions();
        }

        /// <summary>
        /// Every branch subscribes gameLoop_Update and starts the loop at once. STORYBOARD and
        /// DISPATCHERTIMER use millisecondsDuration; any other value falls back to
        /// CompositionTarget, which ticks once per rendered frame.
        /// </summary>
        protected void SetGameLoopType()
        {
            if (gameLoopType == gameLoop_t.STORYBOARD)
            {
                gameLoop = new StoryboardGameLoop(MapCanvas, millisecondsDuration);
                gameLoop.Update += new GameLoop.UpdateHandler(gameLoop_Update);
                gameLoop.Start();
            }
            else if (gameLoopType == gameLoop_t.DISPATCHERTIMER)
            {
                gameLoop = new DispatcherTimerGameLoop(millisecondsDuration);
                gameLoop.Update += new GameLoop.UpdateHandler(gameLoop_Update);
                gameLoop.Start();
            }
            else
            {
                gameLoop = new CompositionTargetGameLoop();
                gameLoop.Update += new GameLoop.UpdateHandler(gameLoop_Update);
                gameLoop.Start();
            }
        }

        void gameLoop_Update(object sender, TimeSpan elapsed)
        {
            // A 16 ms tick arrives as a TimeSpan and becomes 0.016 seconds, the unit every Update
            // and Move receives.
            Update(elapsed.TotalSeconds);
        }

        void Page_LostFocus(object sender, RoutedEventArgs e)
        {
          
        }

        void Page_GotFocus(object sender, RoutedEventArgs e)
        {
          
        }

        public virtual void Actions()
        {

        }
    }
}

/*
 * Player actor steered by the arrow keys through a KeyBoard on the game's TargetElement, which
 * therefore must be set before a Ship is built. Each key moves the ship by its speed times the
 * elapsed seconds, opposite keys cancel out, and KeepInBounds then clamps the result to the
 * canvas.
 */
using System.Windows;
using System.Windows.Input;
using FEngine.Peripherals;
using FEngine.Templates.Items;

namespace FEngine.Templates.ActorTemplates
{
    public class Ship : Actor
    {
        protected double speedX;
        protected double speedY;
        protected KeyBoard control;
        /// <summary>
        /// A Gun exists from construction, so Gun is non-null unless it is assigned null.
        /// </summary>
        protected Gun gun = new Gun();

        #region properties
        public double SpeedX
        {
            get { return speedX; }
            set { speedX = value; }
        }

        public double SpeedY
        {
            get { return speedY; }
            set { speedY = value; }
        }

        public Gun Gun
        {
            get { return gun; }
            set { gun = value; }
        }
        #endregion properties

        /// <summary>
        /// This constructor leaves both speeds at zero, so the ship stays still until SpeedX and
        /// SpeedY are set.
        /// </summary>
        public Ship(Game game, bool withSound) : base(game, withSound) 
        {
            control = new KeyBoard(game.TargetElement);
        }

        public Ship(Point location, double speedX, double speedY,Game game, bool withSound)
            : base(game, withSound)
        {
            this.Location = location;
            this.SpeedX = speedX;
            this.SpeedY = speedY;

            control = new KeyBoard(game.TargetElement);
        }

        public override void Move(double ellapsedTime)
        {
            if (control.IsKeyPressed(Key.Down))
                location.Y += SpeedY * ellapsedTime;

            if (control.IsKeyPressed(Key.Up))
                location.Y -= SpeedY * ellapsedTime;

            if (control.IsKeyPressed(Key.Left))
                location.X -= SpeedX * ellapsedTime;

            if (control.IsKeyPressed(Key.Right))
                location.X += SpeedX * ellapsedTime;

            KeepInBounds();
        }

        /// <summary>
        /// Any collision removes both the ship and the other actor.
        /// </summary>
        public override void Collision(Actor who, int damage)
        {            
            game.actor_manager.Del(this);
            game.actor_manager.Del(who);
        }        

        public override void AddSounds()
        {

        }
    }
}

/*
 * Enemy that drifts sideways at speedX units per second; with speedX 50 and a 0.02 s tick it moves
 * 1 unit. advance_one_row reverses that direction and drops the alien by speedY in one step that
 * is not scaled by time.
 */
using System.Windows;

namespace FEngine.Templates.ActorTemplates
{
    public class Alien : Actor
    {
        public double SpeedY
        {
            get { return speedY; }
            set { speedY = value; }
        }
        protected double speedX;
        protected double speedY;

        public double SpeedX
        {
            get { return speedX; }
            set { speedX = value; }
        }

        public Alien(Game game, bool withSound, double speedX,double speedY)
            : base(game, withSound)
        {
            this.speedX = speedX;
            this.speedY = speedY;
        }

        public void invert_x_direction()
        {
            speedX = speedX * -1;
        }

        public override void Move(double ellapsedTime)
        {
            location.X += speedX * ellapsedTime;
        }

        public void advance_one_row()
        {
            invert_x_direction();
            LocationY += speedY;
        }

        /// <summary>
        /// Removes the other actor and itself and adds a point, so the game must be an ArcadeGame.
        /// </summary>
        public override void Collision(Actor who, int damage)
        {
            game.actor_manager.Del(who);

            (Game as ArcadeGame).score++;

            game.actor_manager.Del(this);

        }
    }
}

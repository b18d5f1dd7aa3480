/*
 * Projectile moving toward lower Y at speed units per second; at 300, a 0.016 s tick moves it up
 * 4.8. It is deleted from the actor manager as soon as KeepInBounds reports having clamped it.
 */
using System.Windows;

namespace FEngine.Templates.ActorTemplates
{
    public class Bullet : Actor
    {
        protected double speed;

        public Bullet(Game game, bool withSound, double speed)
            : base(game, withSound)
        {
            this.speed = speed;
        }

        public override void Move(double ellapsedTime)
        {            
            location.Y -= speed * ellapsedTime;

            if (!KeepInBounds())
                game.actor_manager.Del(this);
        }

    }
}

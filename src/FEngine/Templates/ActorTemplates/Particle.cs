/*
 * Falls down by vy times the elapsed time. Once past the map's bottom minus its own height, it
 * restarts at the top at a random x with a new speed. The Random is static, so particles created
 * in quick succession do not share a seed.
 */
using System;
using System.Windows;


namespace FEngine.Templates.ActorTemplates
{
    public class Particle : Actor
    {
        protected int vy;
        protected int topSpeed;
        protected double actorGraphicWidht;
        protected double actorGraphicHeight;
        private static Random dado = new Random();

        public Particle(int topSpeed, double actorGraphicWidht, double actorGraphicHeight, Game game, bool withSound) : base(game, withSound)
        {
            this.topSpeed = topSpeed;
            this.actorGraphicWidht = actorGraphicWidht;
            this.actorGraphicHeight = actorGraphicHeight;
            reinit(topSpeed, actorGraphicWidht);
        }

        public override void Move(double ellapsedTime)
        {
            this.location.Y += vy * ellapsedTime;

            if (this.location.Y > game.MapCanvas.ActualHeight - actorGraphicHeight)
            {
                reinit(topSpeed, actorGraphicWidht);
            }

        }

        protected void reinit(int topSpeed, double actorGraphicWidht)
        {
            this.location.X = dado.Next((int)(this.game.MapCanvas.Width - actorGraphicWidht));
            this.location.Y = 0;
            // Next(topSpeed) gives 0 to topSpeed - 1, so vy runs from 1 to topSpeed and is never
            // zero.
            vy = 1 + dado.Next(topSpeed);
        }
    }
}

/*
 * Spawns a Bullet just above its owner, then refuses to fire again until ReloadTime milliseconds
 * have passed since the last shot.
 */
using System;

namespace FEngine.Templates.Items
{
    public class Gun
    {

        protected int reloadTime;

        #region properties
        public int ReloadTime
        {
            get { return reloadTime; }
            set { reloadTime = value; }
        } 	
        #endregion properties

        /// <summary>
        /// Starting at construction time means a new gun is reloading for its first ReloadTime
        /// milliseconds.
        /// </summary>
        private DateTime lastTimeFired = DateTime.Now;

        public Gun()
        {
            reloadTime = 300;    //milisegundos
        }

        public virtual bool IsReloading
        {
            get
            {
                TimeSpan milliseconds = new TimeSpan(0, 0, 0, 0, reloadTime);
                return lastTimeFired > DateTime.Now.Subtract(milliseconds);
            }
            
        }  

        public void fire(Actor owner, ISpriteDesign bulletDesign) 
        {
            if (IsReloading)
                return;

            //si la pistola no está recargando, disparar
            FEngine.Templates.ActorTemplates.Bullet bullet = new FEngine.Templates.ActorTemplates.Bullet(owner.Game, false, 120);

            ActorGraphic bulletAG = new ActorGraphic(bulletDesign);

            // The graphic must be set before the bullet is placed, because its size is needed to
            // centre it.
            bullet.Agraph = bulletAG;

            //la posición será la del dueño
            bullet.Location = new System.Windows.Point(
                owner.LocationX + (owner.GetGraphicWith / 2) - (bullet.GetGraphicWith / 2),
                owner.LocationY - bullet.GetGraphicHeight
                );

            bullet.Team = owner.Team;
            bullet.IsDetected = true;
            bullet.CollMethod = collision_method_t.BOUNDING_BOX;

            owner.Game.actor_manager.Add(bullet);

            lastTimeFired = DateTime.Now;
        }
    }
}

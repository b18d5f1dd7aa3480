/*
 * Keeps the active actors of a game and holds back every change to that set until a fixed point in
 * Update. Add and Del only queue actors in to_create and to_del. Update first moves queued actors
 * into actors, then calls Update on each active actor, then removes and disposes the queued
 * deletions. Actors may call Add or Del from inside their own Update, so this queueing keeps the
 * actors list unchanged while it is being enumerated. Rewind and Next let outside code walk the
 * active actors one by one.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace FEngine
{
    /// <summary>
    /// This class handles actor insertion and deletion on demand.
    /// </summary>
    public class ActorManager
    {
        protected Game game;

        /// <summary>
        /// Active actors
        /// </summary>
        protected List<Actor> actors;

        /// <summary>
        /// Actors iterator for Update method.
        /// </summary>
        protected List<Actor>.Enumerator actors_iter;
        /// <summary>
        /// Actor to delete.
        /// </summary>
        protected List<Actor> to_del;

        /// <summary>
        /// Store actors to create and setup until it is the time (after
        /// Update in previous game loop iteration).
        /// </summary>
        protected List<Actor> to_create;

        /// <summary>
        /// For testing purpose.
        /// </summary>
        public List<Actor> Actors
        {
            get { return actors; }
        }

        /// <summary>
        /// Main constructor of this kind of object.
        /// </summary>
        public ActorManager(Game g)
        {
            this.game = g;
            this.actors = new List<Actor>();
            // A default enumerator belongs to no list, so Next only makes sense after Rewind has
            // bound it to actors.
            this.actors_iter = new List<Actor>.Enumerator();
            this.to_create = new List<Actor>();
            this.to_del = new List<Actor>();
        }

        /// <summary>
        /// Add the given actor at the end of other so it will be create
        /// in next frame.
        /// </summary>
        public void Add(Actor a)
        {
            // An actor added during this frame's updates joins actors at the start of the next
            // Update call, so it is not updated until then.
            this.to_create.Add(a);
        }

        /// <summary>
        /// Mark this actor for deletion (removed when Update).
        /// </summary>
        public void Del(Actor a)
        {
            // Removal waits for the end of an Update, after every active actor, this one included,
            // has been updated, so the list never shrinks mid-iteration.
            this.to_del.Add(a);
        }

        /// <summary>
        /// Useful before 'Next' calls.
        /// </summary>
        public void Rewind()
        {
            // Call this again after any Update that added or removed actors, because a List
            // enumerator stops working once its list changes.
            this.actors_iter = this.actors.GetEnumerator();
        }

        /// <summary>
        /// Return next actor or null if end is reached. 
        /// </summary>
        /// <returns></returns>
        public Actor Next()
        {
            if (!this.actors_iter.MoveNext())
            {
                return null;
            }

            return this.actors_iter.Current;
        }

        /// <summary>
        /// Pretty useless ?
        /// </summary>
        private Actor Current()
        {
            return this.actors_iter.Current;
        }

        //========================================================

        /// <summary>
        /// Return the number of acitve actors managed by this
        /// ActorManager.
        /// </summary>
        public int NumActors()
        {
            return this.actors.Count;
        }

        /// <summary>
        /// Call Update on all actors then delete possibles actors on
        /// delete list (because usually their life ended up, he he).
        /// </summary>
        /// <param name="ellapsedTime"></param>
        public void Update(double ellapsedTime)
        {

            // create actors we are inserting
            AddAllToCreate();

            // update all actors 
            IEnumerator<Actor> iter = this.actors.GetEnumerator();
            while (iter.MoveNext())
            {
                iter.Current.Update(ellapsedTime);
            }

            // delete all actors planned for destruction
            DelAllToDel();
        }

        //========================================================
        /// <summary>
        /// Utility method for copying objects from 'to_create' list
        /// to 'actors' object for active instance objects. It also
        /// clear the temporary 'to_create' list.
        /// </summary>
        protected void AddAllToCreate()
        {
            if (this.to_create.Count == 0)
            {
                return;
            }

            IEnumerator<Actor> iter = this.to_create.GetEnumerator();
            while (iter.MoveNext())
            {
                this.actors.Add(iter.Current);
            }

            this.to_create.Clear();
        }

        /// <summary>
        /// Utility method for deleting actors from the active actors
        /// list, and clear the delete list at the end. Destructors
        /// are called, so it also can initiate the final shutdown
        /// of rendering too.
        /// </summary>
        protected void DelAllToDel()
        {
            if (this.to_del.Count == 0)
            {
                return;
            }

            // Each match removes one actor and one to_del entry, then the scan restarts from the
            // first actor so that shifted indices are never skipped. For example, with actors A,
            // B, C and to_del C, A, A is found at i=0, j=1 and removed first, then the restarted
            // scan finds C.
            for (int i = 0; i < this.actors.Count; i++)
            {
                for (int j = 0; j < this.to_del.Count; j++)
                {
                    if (this.actors[i].Equals(this.to_del[j]))
                    {
                        // found and removed, reset loop
                        Actor a = this.actors[i];
                        this.actors.RemoveAt(i);
                        this.to_del.RemoveAt(j);

                        // dispose me !
                        a.Dispose();

                        // reset loop
                        i = -1;
                        // Setting i to -1 makes the outer increment restart at 0, and break leaves
                        // the inner loop whose to_del indices have just shifted.
                        break;
                    }
                }
            }

            // Entries that matched no active actor are still here and are dropped without Dispose.
            this.to_del.Clear();
        }
    }
}

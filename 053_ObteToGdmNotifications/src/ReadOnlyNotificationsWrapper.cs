using ObteTo.Gdm.API;
using System.Collections.Generic;

namespace ObteTo.Gdm.Notifications
{
    /// <summary>
    /// READ-ONLY NOTIFICATIONS COLLECTION
    /// </summary>
    /// <remarks>
    /// The ReadOnlyNotifications class provides a strongly-typed collection
    /// of ReadOnlyNotification objects along with some smart data management.
    /// </remarks>
    internal class ReadOnlyNotificationsWrapper : ReadOnlyNotifications
    {
        /// <summary>
        /// ADDS A VALUE TO THE END OF THE COLLECTION
        /// </summary>
        /// <param name="notification">
        /// READ-ONLY NOTIFICATION VALUE TO ADD
        /// </param>
        public new void Add(ReadOnlyNotification notification)
        {
            // THESE "new" METHODS HIDE THE BASE MUTATORS. THEY CAN ONLY BE REACHED THROUGH A
            // REFERENCE TYPED AS THIS WRAPPER, NOT AS ReadOnlyNotifications.
            base.Add(notification);
        }

        /// <summary>
        /// ADDS A GENERIC LIST OF VALUES TO THE END OF THE COLLECTION
        /// </summary>
        /// <param name="notifications">
        /// LIST OF READ-ONLY NOTIFICATION VALUES TO ADD
        /// </param>
        public new void AddRange(List<ReadOnlyNotification> notifications)
        {
            // THIS OVERLOAD TAKES A LIST. THE NEXT ONE TAKES ANOTHER COLLECTION; BOTH APPEND IN
            // ORDER.
            base.AddRange(notifications);
        }

        /// <summary>
        /// ADDS THE VALUES OF ANOTHER READ-ONLY NOTIFICATIONS COLLECTION TO THE END OF THIS COLLECTION
        /// </summary>
        /// <param name="notifications">
        /// READ-ONLY NOTIFICATIONS COLLECTION WHOSE VALUES ARE TO BE ADDED
        /// </param>
        public new void AddRange(ReadOnlyNotifications notifications)
        {
            base.AddRange(notifications);
        }

        /// <summary>
        /// INSERTS A LIST OF VALUES AT A SPECIFIED INDEX OF THE COLLECTION
        /// </summary>
        /// <param name="index">
        /// INDEX WHERE THE VALUES ARE TO BE INSERTED
        /// </param>
        /// <param name="notifications">
        /// LIST OF READ-ONLY NOTIFICATION VALUES TO INSERT
        /// </param>
        public new void InsertRange(int index, List<ReadOnlyNotification> notifications)
        {
            // THE INDEX AND COUNT RULES ARE THOSE OF THE BASE METHODS.
            base.InsertRange(index, notifications);
        }

        /// <summary>
        /// REMOVE ALL VALUES FROM THE COLLECTION
        /// </summary>
        public new void Clear()
        {
            base.Clear();
        }

        /// <summary>
        /// REMOVE A SPECIFIED VALUE FROM THE COLLECTION
        /// </summary>
        /// <param name="notification">
        /// READ-ONLY NOTIFICATION VALUE TO REMOVE
        /// </param>
        public new void Remove(ReadOnlyNotification notification)
        {
            base.Remove(notification);
        }

        /// <summary>
        /// REMOVES A VALUE AT A SPECIFIED INDEX OF THE COLLECTION
        /// </summary>
        /// <param name="index">
        /// INDEX TO THE VALUE TO REMOVE
        /// </param>
        public new void RemoveAt(int index)
        {
            base.RemoveAt(index);
        }

        /// <summary>
        /// REMOVE VALUES AT A SPECIFIED INDEX OF THE COLLECTION
        /// </summary>
        /// <param name="index">
        /// THE INDEX FROM WHERE TO START REMOVAL
        /// </param>
        /// <param name="count">
        /// THE NUMBER TO REMOVE AFTER THE INDEX POSITION
        /// </param>
        public new void RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }
    }
}

using System.Linq.Expressions;
using GalreLia.Utilities;

namespace GalreLia.ModelLayer
{
    /// <summary>
    /// Interface for the BaseObject helper class.
    /// Allows mocking by unitTest.
    /// </summary>
    public interface INotificationMediator
    {
        /// <summary>
        /// Enable and disable bracket the span in which property changes are forwarded.
        /// </summary>
        void EnableChangeMediation();

        void MediatePropertyChanged(BaseObject sender, string property);
        
        void DisableChangeMediation();
    }

    /// <summary>
    /// Interface for the BaseObject helper class.
    /// Allows mocking by unit test
    /// </summary>
    public interface INotificationMediatorChannels
    {
        /// <summary>
        /// Process a MarkChange message.
        /// subject is the article that should be changed.
        /// </summary>
        /// <param name="subject"></param>
        bool MarkChanged(BaseObject subject);

        /// <summary>
        /// Process a Toggle-Own command
        /// subject is the article that should be changed.
        /// </summary>
        /// <param name="subject"></param>
        bool OwnChanged(BaseObject subject);

        /// <summary>
        /// Process a Rate command.
        /// subject is the article that should be changed.
        /// </summary>
        /// <param name="subject"></param>
        bool RatingChanged(BaseObject subject);

        /// <summary>
        /// Process a property changed event.
        /// </summary>
        /// <param name="subject"></param>
        bool OtherChanged(BaseObject subject, string property);
    }


    /// <summary>
    /// Interface for the BaseObject helper class.
    /// Allows mocking by unit test.
    /// </summary>
    public interface IDirtyMediator
    {
        /// <summary>
        /// Enable and disable bracket the span in which property changes mark objects as dirty.
        /// </summary>
        void EnableDirtyMediation();

        void MediatePropertyDirty(BaseObject sender, string property);

        void DisableDirtyMediation();
    }
}

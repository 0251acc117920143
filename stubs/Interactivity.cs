// Stand-in for the WPF behaviors library (System.Windows.Interactivity), which no registry here serves.
// It holds only what XamMenuRequirements calls: Behavior<T>, Interaction.GetBehaviors and BehaviorCollection.
using System.Collections;
using System.Collections.Generic;

namespace System.Windows.Interactivity
{
    /// <summary>
    /// The non-generic base, so that one collection holds every behavior.
    /// </summary>
    public abstract class Behavior
    {
        internal abstract void Attach(DependencyObject associatedObject);
    }

    /// <summary>
    /// A behavior attached to an object of type T.
    /// </summary>
    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        /// <summary>
        /// The object that the behavior was added to.
        /// </summary>
        protected T AssociatedObject { get; private set; }

        /// <summary>
        /// Runs when the behavior is attached to AssociatedObject.
        /// </summary>
        protected virtual void OnAttached()
        {
        }

        internal override void Attach(DependencyObject associatedObject)
        {
            AssociatedObject = (T)associatedObject;
            OnAttached();
        }
    }

    /// <summary>
    /// The behaviors of an object, attached to it as they are added.
    /// </summary>
    public sealed class BehaviorCollection : IEnumerable<Behavior>
    {
        private readonly DependencyObject _owner;
        private readonly List<Behavior> _behaviors = new List<Behavior>();

        internal BehaviorCollection(DependencyObject owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Adds the behavior and attaches it to the collection's owner.
        /// </summary>
        public void Add(Behavior behavior)
        {
            _behaviors.Add(behavior);
            behavior.Attach(_owner);
        }

        public IEnumerator<Behavior> GetEnumerator()
        {
            return _behaviors.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public static class Interaction
    {
        private static readonly DependencyProperty BehaviorsProperty =
            DependencyProperty.RegisterAttached("Behaviors", typeof(BehaviorCollection), typeof(Interaction));

        /// <summary>
        /// Gets the object's own behaviors, made on the first call and kept on the object.
        /// </summary>
        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            var behaviors = (BehaviorCollection)obj.GetValue(BehaviorsProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection(obj);
                obj.SetValue(BehaviorsProperty, behaviors);
            }
            return behaviors;
        }
    }
}

// Stand-in for Behavior Designer (behaviour tree plug-in): the tree component and task types, inert (no tree is ticked).
using System;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    public abstract class Behavior : MonoBehaviour
    {
        private bool behaviorEnabled;

        /// <summary>
        /// Marks the tree enabled; the stand-in runs no tasks.
        /// </summary>
        public void EnableBehavior()
        {
            behaviorEnabled = true;
        }
    }

    public class BehaviorTree : Behavior
    {
    }
}

namespace BehaviorDesigner.Runtime.Tasks
{
    public enum TaskStatus
    {
        Inactive,
        Failure,
        Success,
        Running
    }

    public abstract class Task
    {
        public virtual void OnAwake()
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual TaskStatus OnUpdate()
        {
            return TaskStatus.Success;
        }
    }

    public abstract class Action : Task
    {
    }
}

/*
 * Publishes application-wide notifications about samples, device tasks, patients, persons,
 * authorized and result lists, and calculation completion. Each notification pairs a static
 * EventKey with an event and one or more raise methods. The event's add and remove accessors store
 * the handler in EventSet under that key. The raise methods call EventSet.Raise with a sender and
 * arguments, and events that carry data wrap the payload in DataEventArgs. The constructor
 * subscribes the instance to its own OnTaskCompleted, so every SendTaskCompleted call also runs
 * the workspace step at the end of the file.
 */
using System;
using DataAccess.Entities;
using Utilities.MVVM;

namespace Rotor.Interoperability
{
    public class RotorEventsManager : InterEventsManager
    {
        /// <summary>
        /// A new EventKey per event identifies its handlers in EventSet; being static and
        /// protected, the same key serves every instance and is reachable from subclasses.
        /// </summary>
        protected static readonly EventKey ekRefreshSamples = new EventKey();
        public event EventHandler OnRefreshSamples
        {
            add { EventSet.Add(ekRefreshSamples, value); }
            remove { EventSet.Remove(ekRefreshSamples, value); }
        }
        public void RefreshSamples(object sender)
        {
            EventSet.Raise(ekRefreshSamples, sender, EventArgs.Empty);
        }

        //--------

        protected static readonly EventKey ekSamplesCreated = new EventKey();
        public event EventHandler<DataEventArgs<Sample>> OnSampleCreated
        {
            add { EventSet.Add(ekSamplesCreated, value); }
            remove { EventSet.Remove(ekSamplesCreated, value); }
        }
        public void SampleCreated(object sender, Sample sample)
        {
            EventSet.Raise(ekSamplesCreated, sender, new DataEventArgs<Sample>(sample));
        }

        //--------

        protected static readonly EventKey ekTaskCreated = new EventKey();
        public event EventHandler<DataEventArgs<DeviceTask>> OnTaskCreated
        {
            add { EventSet.Add(ekTaskCreated, value); }
            remove { EventSet.Remove(ekTaskCreated, value); }
        }
        public void TaskCreated(object sender, DeviceTask task)
        {
            EventSet.Raise(ekTaskCreated, sender, new DataEventArgs<DeviceTask>(task));
        }

        //--------

        protected static readonly EventKey ekRefreshPatientSamples = new EventKey();
        public event EventHandler<DataEventArgs<Patient>> OnRefreshPatientSamples
        {
            add { EventSet.Add(ekRefreshPatientSamples, value); }
            remove { EventSet.Remove(ekRefreshPatientSamples, value); }
        }
        public void RefreshPatientSamples(object sender, Patient patient)
        {
            EventSet.Raise(ekRefreshPatientSamples, sender, new DataEventArgs<Patient>(patient));
        }

        //--------

        protected static readonly EventKey ekRefreshPersons = new EventKey();

        public event EventHandler OnRefreshPersons
        {
            add { EventSet.Add(ekRefreshPersons, value); }
            remove { EventSet.Remove(ekRefreshPersons, value); }
        }

        public void RefreshPersons(object sender)
        {
            EventSet.Raise(ekRefreshPersons, sender, new EventArgs());
        }

        //-------------------------------

        protected static readonly EventKey eknRefreshTaskList = new EventKey();
        public event EventHandler OnRefreshTaskList
        {
            add { EventSet.Add(eknRefreshTaskList, value); }
            remove { EventSet.Remove(eknRefreshTaskList, value); }
        }
        public void RefreshTaskList(object sender)
        {
            EventSet.Raise(eknRefreshTaskList, sender, new EventArgs());
        }

        /// <summary>
        /// Parameterless overload that uses this manager itself as the sender.
        /// </summary>
        public void RefreshTaskList()
        {
            EventSet.Raise(eknRefreshTaskList, this, new EventArgs());
        }

        //-------------------------------

        protected static readonly EventKey ekTaskCompleted = new EventKey();
        public event EventHandler<DataEventArgs<DeviceTask>> OnTaskCompleted
        {
            add { EventSet.Add(ekTaskCompleted, value); }
            remove { EventSet.Remove(ekTaskCompleted, value); }
        }
        /// <summary>
        /// Raised with this manager as sender; because of the constructor's own subscription, the
        /// handler below runs on each call.
        /// </summary>
        public void SendTaskCompleted(DeviceTask data)
        {
            EventSet.Raise(ekTaskCompleted, this, new DataEventArgs<DeviceTask>(data));
        }

        //-------------------------------

        protected static readonly EventKey ekCalculateFinished = new EventKey();

        public event EventHandler OnCalculateFinished
        {
            add { EventSet.Add(ekCalculateFinished, value); }
            remove { EventSet.Remove(ekCalculateFinished, value); }
        }

        public void SendCalculateFinished()
        {
            EventSet.Raise(ekCalculateFinished, this, EventArgs.Empty);
        }

        //-------------------------------

        protected static readonly EventKey eknRefreshAuthorizedList = new EventKey();

        public event EventHandler OnRefreshAuthorizedList
        {
            add { EventSet.Add(eknRefreshAuthorizedList, value); }
            remove { EventSet.Remove(eknRefreshAuthorizedList, value); }
        }

        public void RefreshAuthorizedList(object sender)
        {
            EventSet.Raise(eknRefreshAuthorizedList, sender, new EventArgs());
        }

        public void RefreshAuthorizedList()
        {
            EventSet.Raise(eknRefreshAuthorizedList, this, new EventArgs());
        }

        //-------------------------------

        protected static readonly EventKey eknRefreshResultList = new EventKey();
        /// <summary>
        /// The payload is a task id rather than an entity, so subscribers receive
        /// DataEventArgs&lt;long&gt;.
        /// </summary>
        public event EventHandler<DataEventArgs<long>> OnRefreshResultList
        {
            add { EventSet.Add(eknRefreshResultList, value); }
            remove { EventSet.Remove(eknRefreshResultList, value); }
        }
        public void RefreshResultList(object sender, long taskId)
        {
            EventSet.Raise(eknRefreshResultList, sender, new DataEventArgs<long>(taskId));
        }
        public void RefreshResultList(long taskId)
        {
            EventSet.Raise(eknRefreshResultList, this, new DataEventArgs<long>(taskId));
        }

        /// <summary>
        /// Subscribing here ties the workspace step to every OnTaskCompleted raise for the life of
        /// the instance, and it is added before any outside handler.
        /// </summary>
        public RotorEventsManager()
        {
            OnTaskCompleted += new EventHandler<DataEventArgs<DeviceTask>>(EventsManager_OnTaskCompleted);
        }

        /// <summary>
        /// Asks the main view model for a vmDoneDeviceTasksList workspace. When CreateWorkspace
        /// reports through created that it made a new one, the same task is raised again, so all
        /// subscribers, this handler included, run a second time. The repeat ends once a call
        /// leaves created false.
        /// </summary>
        void EventsManager_OnTaskCompleted(object sender, DataEventArgs<DeviceTask> e)
        {
            bool created;

            App.mainViewModel.CreateWorkspace<Process.Analysis.ViewModel.vmDoneDeviceTasksList>(out created);
            if (created)
            {
                SendTaskCompleted(e.Data);
            }
        }
    }
}

using System;
using System.Windows.Forms;

namespace FenreTix.Forms
{
    /// <summary>
    /// <see cref="IDisposable"/> class to notify event-busy.
    /// </summary>
    class EventBusy : IDisposable
    {
        Form form;
        bool isBusy;
        bool withWaitCursor;

        /// <summary>
        /// Constructor for <see cref="EventBusy"/>
        /// </summary>
        /// <param name="form"><see cref="Form"/> instance.</param>
        /// <param name="withWaitCursor">withWaitCursor</param>
        public EventBusy(Form form, bool withWaitCursor)
        {
            this.form = form;
            this.withWaitCursor = withWaitCursor;

            this.form.Activated += ActivatedEventListener;
            this.form.Deactivate += DeactivatedEventListener;
        }

        /// <summary>
        /// Is this instance treat as busy?
        /// </summary>
        public bool IsBusy
        {
            get { return this.isBusy; }
        }

        /// <summary>
        /// Set busy state of this instance
        /// </summary>
        public void SetBusy()
        {
            this.isBusy = true;

            if (this.withWaitCursor)
            {
                this.form.Cursor = Cursors.WaitCursor;
            }
        }

        /// <summary>
        /// Set unbusy state of this instance
        /// </summary>
        void setUnBusy()
        {
            this.isBusy = false;

            if (this.withWaitCursor)
            {
                this.form.Cursor = Cursors.Default;
            }
        }

        #region Event Listener

        void ActivatedEventListener(object sender, EventArgs e)
        {
            // Idle is only listened to while the form is active. Each Activated adds one handler
            // and each Deactivate removes one, so they stay paired.
            Application.Idle += ApplicationIdle;

            // The busy flag survives while the form is inactive, because Idle is unsubscribed
            // then, so the wait cursor is re-applied on return.
            if (this.isBusy)
            {
                SetBusy();
            }
        }

        void DeactivatedEventListener(object sender, EventArgs e)
        {
            Application.Idle -= ApplicationIdle;
        }

        /// <summary>
        /// Idle fires once the message queue is empty, so a SetBusy call lasts only until the
        /// current event handling finishes.
        /// </summary>
        void ApplicationIdle(object sender, EventArgs e)
        {
            setUnBusy();
        }
        #endregion

        #region IDisposable member

        public void Dispose()
        {
            // The form may still be active here, so the Idle handler is removed too. Removing a
            // handler that is not attached does nothing.
            Application.Idle -= ApplicationIdle;
            this.form.Activated -= ActivatedEventListener;
            this.form.Deactivate -= DeactivatedEventListener;
        }
        #endregion
    }
}

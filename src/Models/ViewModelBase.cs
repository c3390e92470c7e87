/*
 * Base for view models, raising property-change notifications and sharing an IsBusy flag. Each
 * instance goes through IoC.Container.BuildUp in the base constructor.
 */
using Dravevio.Tools.Common.Messaging;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Dravevio.NextGenAP.Core.Models
{
    public abstract class ViewModelBase : INotifyPropertyChanged, IDisposable
    {
        private bool isBusy;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ViewModelBase()
        {
            // This runs before any derived constructor body, so values assigned there are not yet
            // set, although derived field initializers have already run.
            IoC.Container.BuildUp(this);
        }

        public bool IsBusy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.isBusy; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.isBusy = value;
                // Raised on every set, even when the value is unchanged.
                this.RaisePropertyChanged(nameof(IsBusy));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void RaisePropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Dispose()
        {
            // Dropping all subscribers releases the references to their handlers, and overrides
            // that skip base.Dispose leave those handlers attached.
            this.PropertyChanged = null;
        }
    }
}

/*
 * Marks a dialog window class as a MEF export under the IDialogWindow contract and records which
 * view model type, and optionally which name, it serves. ViewDialogFactory reads both values back
 * to choose a dialog. Because AllowMultiple is set, one class can carry several of these, one per
 * view model and name.
 */
using System;
using System.ComponentModel.Composition;
using Dravevio.NextGenAP.Core.Interfaces;

namespace Dravevio.NextGenAP.Core.Factories
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class ViewDialogExportAttribute : ExportAttribute
    {
        private readonly Type _viewModelType;
        private readonly string _name;

        /// <summary>
        /// A null name matches only lookups that also pass a null name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ViewDialogExportAttribute(Type viewModelType) : this(viewModelType, null)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ViewDialogExportAttribute(Type viewModelType, string name) : base(typeof(IDialogWindow))
        {
            _viewModelType = viewModelType;
            _name = name;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Type GetViewModelType()
        {
            return _viewModelType;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public String GetContractName()
        {
            return _name;
        }
    }
}

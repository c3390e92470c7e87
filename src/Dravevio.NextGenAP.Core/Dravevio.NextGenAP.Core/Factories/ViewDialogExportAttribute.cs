using System;
using System.ComponentModel.Composition;

namespace Dravevio.NextGenAP.Core.Factories
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class ViewDialogExportAttribute : ExportAttribute
    {
        private readonly Type _viewModelType;
        private readonly string _name;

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

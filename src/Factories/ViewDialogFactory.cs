/*
 * Resolves the dialog window for a view model type through MEF. A static AggregateCatalog holds
 * the assemblies to scan; it is built in the static constructor, and AddAdditionalAssembyToCatalog
 * can add more. Each static GetDialog call builds a short-lived factory over that catalog and asks
 * its container for all IDialogWindow exports. It returns the first one whose
 * ViewDialogExportAttribute matches both the view model type and the name. The factory is disposed
 * when the lookup ends, and that disposes its container.
 */
using Dravevio.NextGenAP.Core.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Dravevio.NextGenAP.Core.Factories
{
    public class ViewDialogFactory : IDisposable
    {
        private readonly Lazy<CompositionContainer> _container;
        private IEnumerable<Lazy<IDialogWindow>> _dialogMatches;
        /// <summary>
        /// Every lookup shares this catalog. An assembly added between calls shows up in later
        /// lookups, because each lookup builds a new container over this same catalog object.
        /// </summary>
        private static AggregateCatalog catalog;

        private IDialogWindow _dialog;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddAdditionalAssembyToCatalog(Assembly assembly)
        {
            // Add assemblies before the GetDialog call that needs their dialogs. Calling this
            // static member has already run the static constructor, so the catalog exists.
            catalog.Catalogs.Add(new AssemblyCatalog(assembly));

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ViewDialogFactory()
        {
            catalog = new AggregateCatalog();
            // Load from calling assembly
            catalog.Catalogs.Add(new AssemblyCatalog(Assembly.GetCallingAssembly()));
            // Load from this assembly
            catalog.Catalogs.Add(new AssemblyCatalog(Assembly.GetExecutingAssembly()));

            // Application.Current is null outside a running WPF application, so the application
            // assembly is scanned only if one exists when the type is first used.
            if (Application.Current != null)
            {
                catalog.Catalogs.Add(new AssemblyCatalog(Application.Current.GetType().Assembly));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ViewDialogFactory(ComposablePartCatalog catalog)
        {
            // Lazy delays building the container until GetDialog first reads it. Dispose reads
            // Value, so it creates the container if it did not exist yet.
            _container = new Lazy<CompositionContainer>(
                () => new CompositionContainer(catalog));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ViewDialogFactory(string directory)
        {
            _container = new Lazy<CompositionContainer>(
                () => new CompositionContainer(new DirectoryCatalog(directory)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IDialogWindow GetDialog(Type type, string name)
        {
            try
            {
                // GetExports returns lazy wrappers, and each Value read below creates the part
                // instance.
                _dialogMatches = _container.Value.GetExports<IDialogWindow>();
            }
            catch (ReflectionTypeLoadException ex)
            {
                // LoaderExceptions lists the types that failed to load. The original exception is
                // then rethrown as it is.
                var loaderExceptions = ex.LoaderExceptions;
                throw;
            }

            foreach (var dialog in _dialogMatches)
            {
                // Attributes are read from the created instance's concrete type. Matching
                // therefore creates every dialog it visits until one matches.
                var attributes = dialog.Value.GetType().GetCustomAttributes(typeof(ViewDialogExportAttribute), false);
                // Both the type and the name must be equal. For example, GetDialog<VM>() passes a
                // null name, so it finds a class marked ViewDialogExport(typeof(VM)) but not one
                // marked ViewDialogExport(typeof(VM), "Edit").
                if (attributes.Any(atr => ((ViewDialogExportAttribute)atr).GetViewModelType() == type && ((ViewDialogExportAttribute)atr).GetContractName() == name))
                {
                    _dialog = dialog.Value;
                    return _dialog;
                }
            }
            // When nothing matches, the caller gets null rather than an exception.
            return null;
        }

        /// <summary>
        /// Get dialog from type alone.
        /// </summary>
        /// <typeparam name="TViewModel">The generic type that is used to get dialog window of.</typeparam>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDialogWindow GetDialog<TViewModel>() where TViewModel : class
        {
            return GetDialog<TViewModel>(null);
        }

        /// <summary>
        /// Get dialog from type and the contract value.
        /// </summary>
        /// <typeparam name="TViewModel">The generic type that is used to get dialog window of.</typeparam>
        ///<param name="name">The contract name of that is used to get dialog window</param>  
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDialogWindow GetDialog<TViewModel>(String name) where TViewModel : class
        {
            // Each call builds a new factory, so every lookup gets a new container and new dialog
            // instances.
            using (var factory = new ViewDialogFactory(catalog))
            {
                return factory.GetDialog(typeof(TViewModel), name);
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            _container.Value.Dispose();
        }
    }
}

/*
 * Builds a ViewModelBase subclass and checks three things. Its [SetterProperty] dependency is
 * filled from the shared IoC container. Setting IsBusy raises PropertyChanged. After Dispose, no
 * more change notifications reach the handlers.
 */
using System.Collections.Generic;
using Dravevio.NextGenAP.Core.Models;
using Dravevio.Tools.Common.Messaging;
using StructureMap.Attributes;
using Xunit;

namespace Dravevio.NextGenAP.Core.Tests
{
    public class ViewModelBaseTests
    {
        public interface IDriveService
        {
        }

        private class DriveService : IDriveService
        {
        }

        private class DriveViewModel : ViewModelBase
        {
            [SetterProperty]
            public IDriveService DriveService { get; set; }
        }

        [Fact]
        public void ViewModelIsBuiltUpNotifiesBusyAndDropsHandlersOnDispose()
        {
            var service = new DriveService();
            // The container is shared and must know the service before the view model is
            // constructed.
            IoC.Container.Configure(registry => registry.For<IDriveService>().Use(service));
            var changed = new List<string>();

            var viewModel = new DriveViewModel();
            viewModel.PropertyChanged += (sender, args) => changed.Add(args.PropertyName);
            viewModel.IsBusy = true;
            viewModel.Dispose();
            // This comes after Dispose, so this change must not be reported.
            viewModel.IsBusy = false;

            // The registered instance itself is injected, with no new one built.
            Assert.Same(service, viewModel.DriveService);
            // Only the change made before Dispose was recorded.
            Assert.Equal(new[] { "IsBusy" }, changed);
        }
    }
}

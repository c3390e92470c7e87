/*
 * Loads three shared WPF resource dictionaries once, in the static constructor, the first time any
 * of the properties is read. The properties have no setters, so every caller gets the same
 * instances. If a XAML file fails to load, the static constructor throws and the type cannot be
 * used afterwards.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Dravevio.NextGenAP.Core.Models
{
    public static class ResourceDictionaries
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static ResourceDictionaries()
        {
            // Setting Source loads the XAML at once from the component resources of the
            // Dravevio.NextGenAP.Core assembly.
            ColorsAndBrushes = new ResourceDictionary { Source = new Uri("Dravevio.NextGenAP.Core;component/Resources/ColorsAndBrushes.xaml", UriKind.RelativeOrAbsolute) };

            StylesAndTemplates = new ResourceDictionary { Source = new Uri("Dravevio.NextGenAP.Core;component/Resources/StylesAndTemplates.xaml", UriKind.RelativeOrAbsolute) };

            PrintModeColorsAndBrushes = new ResourceDictionary { Source = new Uri("Dravevio.NextGenAP.Core;component/Resources/PrintModeColorsAndBrushes.xaml", UriKind.RelativeOrAbsolute) };
        }

        public static ResourceDictionary ColorsAndBrushes { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public static ResourceDictionary PrintModeColorsAndBrushes { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public static ResourceDictionary StylesAndTemplates { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}

/*
 * Settings page that makes the injected view model its binding context and has it load settings at
 * construction and each time the page appears, swallowing exceptions from either load.
 */
using System;
using dalreBex.ViewModels;
using Microsoft.Maui.Controls;

namespace dalreBex.Views
{
    public partial class SettingsPage : ContentPage
    {
        private readonly SettingsViewModel _viewModel;

        public SettingsPage(SettingsViewModel viewModel)
        {
            try
            {
                InitializeComponent();
                
                // Asignar BindingContext
                BindingContext = _viewModel = viewModel;
                
                // Cargar configuración
                _viewModel.LoadSettings();
            }
            catch (Exception)
            {
                // The alert's task is not awaited, so the constructor returns without waiting for
                // dismissal.
                DisplayAlert("Error", "No se pudo inicializar la página de configuración.", "OK");
            }
        }

        /// <summary>
        /// If InitializeComponent threw, _viewModel was never assigned, so the null-conditional
        /// call skips the reload instead of throwing.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            
            try
            {
                // Recargar configuración cada vez que se muestra la página
                _viewModel?.LoadSettings();
            }
            catch (Exception)
            {
                // Error handling sin logging
            }
        }
    }
}

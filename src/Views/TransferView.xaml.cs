using System;
using Microsoft.Maui.Controls;
using memori.ViewModels;
using memori.Services.USB;
using memori.Resources.Strings;

namespace memori.Views;

public partial class TransferView : ContentPage
{
    private readonly INavigation navigation;

    public TransferView()
	{
		InitializeComponent();
        // The XAML already hides the bar; setting it again here keeps the page barless when pushed
        // onto a NavigationPage.
        NavigationPage.SetHasNavigationBar(this, false);
        BindingContext = new TransferVM(this);
        if(OperatingSystem.IsMacCatalyst())
        {
            // Overwrites the XAML heading, which lacks the platform name, so this must run after
            // InitializeComponent.
            transfertxt.Text = AppResources.TransferPhotosAndVideos + " " + AppResources.Mac;
        }
        else
        {
            transfertxt.Text = AppResources.TransferPhotosAndVideos + " " + AppResources.PC;
        }
        
    }
}

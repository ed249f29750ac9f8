using memori.ViewModels.BackupUsb;

namespace memori.Views;

/// <summary>
/// UI do ecrã: Backup To USB - Select Disk
/// </summary>
public partial class BackupToUSBSelectView : ContentPage
	{
	public BackupToUSBSelectView(BackupToUSBSelectViewModel viewModel)
		{
		InitializeComponent();

		// The "+" button reaches AddToSelectedCommand through lbSource's inherited context.
		BindingContext = viewModel;
		}
	}

/*
 * Shows the outcome of a compatibility calculation held in the view model. Each time the page
 * appears it rebuilds the notes grid and plays the sliding-images animation, but only on the first
 * appearance. It then waits half a second and fills in the caption, explanation and buttons. The
 * same view model is handed on to the send page.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Welronia.Apps.Apq.ViewModels;
using Welronia.Apps.Common.Helpers;

namespace Welronia.Apps.Apq.Views
{
	public partial class ResultsPage : ContentPage
	{
		/// <summary>
		/// Cleared by the first run of ShowAnimation, so coming back to this page from the send
		/// page does not replay the animation.
		/// </summary>
		bool _showAnimation;

		public ResultsPage(CalculatorViewModel calculationViewModel)
		{
			InitializeComponent ();

			BindingContext = calculationViewModel;

			_showAnimation = true;
		}

		CalculatorViewModel ViewModel
		{
			get { return BindingContext as CalculatorViewModel; }
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			GAService.TrackPage(GetType().Name);

			Device.BeginInvokeOnMainThread(async () =>
			{				
				UpdateConsideraciones();

				await ShowAnimation();

				await Task.Delay(500);

				ShowTexts();
			});
		}

		private void UpdateConsideraciones()
		{
			var rowIndex = 0;

			// Rows and children are cleared first because this runs on every appearance; without
			// that, each return would add the notes again. With three notes the loop makes rows 0
			// to 2, with the bullet in column 0 and the text in column 1.
			NotasGrid.RowDefinitions.Clear();
			NotasGrid.Children.Clear();

			foreach (var consideracion in ViewModel.Consideraciones)
			{
				NotasGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

				var image = new Image
				{
					Source = "ic_results_bullet.png",
				};

				var imageLayout = new StackLayout
				{
					Padding = new Thickness(0, 4, 0, 4),
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.StartAndExpand
				};

				imageLayout.Children.Add(image);

				NotasGrid.Children.Add(imageLayout, 0, rowIndex);

				var label = new Label
				{
					Text = consideracion,
					Style = (Style)Application.Current.Resources["ConsiderationsTextStyle"]
				};

				var labelLayout = new StackLayout
				{
					Padding = new Thickness(0, 4, 0, 4),
					HorizontalOptions = LayoutOptions.StartAndExpand,
					VerticalOptions = LayoutOptions.Center
				};

				labelLayout.Children.Add(label);


				NotasGrid.Children.Add(labelLayout, 1, rowIndex);

				rowIndex++;
			}
		}

		async System.Threading.Tasks.Task ShowAnimation()
		{
			if (!ViewModel.Aplica || !_showAnimation)
				return;

			_showAnimation = false;

			// The page width places the two images just off opposite edges with zero-duration
			// translations. With a width of 400, the first starts at x = -400 and the second at x
			// = 400, before either is made visible.
			var targetWidth = Width;

			await recipient1Image.TranslateTo(-targetWidth, 0, 0);
			await recipient2Image.TranslateTo(targetWidth, 0, 0);

			recipient1Image.IsVisible = true;
			recipient2Image.IsVisible = true;

			// Both slides start together and last 1500 ms each; only the second is awaited, to
			// pace the next step.
			recipient1Image.TranslateTo(0, 0, 1500);
			await recipient2Image.TranslateTo(0, 0, 1500);


			await Task.Delay(500);

			compatibleImage.IsVisible = ViewModel.AlmacenamientoCompatible;
			incompatibleImage.IsVisible = !ViewModel.AlmacenamientoCompatible;

			combinedImage.IsVisible = false;
			recipient1Image.IsVisible = false;
			recipient2Image.IsVisible = false;
		}

		void ShowTexts()
		{
			if (ViewModel.AlmacenamientoCompatible)
			{
				CaptionLabel.Text = "Almacenamiento conjunto compatible";
				CaptionLabel.Style = (Style)Application.Current.Resources["CompatibleTitleStyle"];
				TextLabel.Text = "Evalúe el almacenamiento conjunto para ver cómo disponer correctamente los productos químicos (ver FDS y otras fuentes información).";
			}
			else
			{
				CaptionLabel.Text = "Almacenamiento conjunto incompatible";
				CaptionLabel.Style = (Style)Application.Current.Resources["IncompatibleTitleStyle"];

				if (ViewModel.Aplica)
					TextLabel.Text = "Existe riesgo si se almacenan conjuntamente y hay una rotura del envase o embalaje. Separe los productos químicos en almacenes independientes, armarios protegidos, etc. VER RAPQ";
				else
					TextLabel.Text = "Existe riesgo si se almacenan conjuntamente y hay una rotura del envase o embalaje.";
			}

			// Notes appear only when there is at least one, and the buttons stay hidden until the
			// texts are set.
			NotasLayout.IsVisible = ViewModel.Consideraciones.Count > 0;
			ButtonsGrid.IsVisible = true;
		}

		void OnNewClicked(object sender, EventArgs e)
		{
			ViewModel.DelAllFraseHA();
			ViewModel.DelAllFraseHB();

			Navigation.PopAsync();
		}

		void OnSendClicked(object sender, EventArgs e)
		{
			Navigation.PushAsync(new SendResultsPage(ViewModel));
		}
	}
}

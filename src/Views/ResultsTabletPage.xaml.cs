/*
 * Code-behind for the results screen, bound to a calculator view model whose verdict has already
 * been computed. Each time the page appears, it rebuilds the notes grid and plays the
 * two-container animation, once per page instance and only when the rules apply. It then waits
 * half a second and shows the caption, explanation, notes and buttons. The buttons either reset
 * both containers and return to the previous page, or open SendResultsPage with the same view
 * model.
 */
using Welronia.Apps.Apq.ViewModels;
using Welronia.Apps.Common.Helpers;
using Xamarin.Forms;

namespace Welronia.Apps.Apq.Views
{
    public partial class ResultsTabletPage : ContentPage
    {
        /// <summary>
        /// True until the first animation run, so the slide-in does not replay when the page
        /// reappears, for example after returning from SendResultsPage.
        /// </summary>
        private bool _showAnimation;

        public ResultsTabletPage(CalculatorViewModel calculationViewModel)
        {
            InitializeComponent();
            BindingContext = calculationViewModel;

            _showAnimation = true;
        }

        /// <summary>
        /// Null if the binding context is not a CalculatorViewModel.
        /// </summary>
        private CalculatorViewModel ViewModel => BindingContext as CalculatorViewModel;

        protected override void OnAppearing()
        {
            base.OnAppearing();

            GAService.TrackPage(GetType().Name);

            // All view updates run on the UI thread in this order: notes, animation, a 500 ms
            // pause, then texts.
            Device.BeginInvokeOnMainThread(async () =>
            {
                UpdateConsideraciones();
                await ShowAnimation();
                await System.Threading.Tasks.Task.Delay(500);
                ShowTexts();
            });
        }

        /// <summary>
        /// Rebuilds NotasGrid from scratch with one auto-height row per note: the bullet goes in
        /// column 0 and the text in column 1. With three notes, rows 0, 1 and 2 are created.
        /// </summary>
        private void UpdateConsideraciones()
        {
            var row = 0;

            NotasGrid.RowDefinitions.Clear();
            NotasGrid.Children.Clear();

            foreach (var nota in ViewModel.Consideraciones)
            {
                NotasGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var bullet = new Image { Source = "ic_results_bullet.png" };

                var bulletLayout = new StackLayout
                {
                    Padding = new Thickness(0, 4, 0, 4),
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.StartAndExpand
                };

                bulletLayout.Children.Add(bullet);

                NotasGrid.Children.Add(bulletLayout, 0, row);

                var label = new Label { Text = nota, Style = (Style) Application.Current.Resources["ConsiderationsTextStyle"] };

                var textLayout = new StackLayout
                {
                    Padding = new Thickness(0, 4, 0, 4),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.Center
                };

                textLayout.Children.Add(label);

                NotasGrid.Children.Add(textLayout, 1, row);

                row++;
            }
        }

        private async System.Threading.Tasks.Task ShowAnimation()
        {
            // Skipped entirely when the rules do not apply or the animation has already run; the
            // images then keep their XAML state.
            if (!ViewModel.Aplica || !_showAnimation)
            {
                return;
            }

            _showAnimation = false;

            // Each container is first moved a full page width off-screen, left and right, with
            // zero duration, so it is out of view before it becomes visible.
            var targetWidth = Width;

            await recipient1Image.TranslateTo(-targetWidth, 0, 0);
            await recipient2Image.TranslateTo(targetWidth, 0, 0);

            recipient1Image.IsVisible = true;
            recipient2Image.IsVisible = true;

            // The first slide is not awaited, so both containers move in together over 1.5 s;
            // awaiting the second covers both, since their durations match.
            recipient1Image.TranslateTo(0, 0, 1500);
            await recipient2Image.TranslateTo(0, 0, 1500);

            await System.Threading.Tasks.Task.Delay(500);

            // Exactly one verdict image is shown, and the container and combined images are
            // hidden.
            compatibleImage.IsVisible = ViewModel.AlmacenamientoCompatible;
            incompatibleImage.IsVisible = !ViewModel.AlmacenamientoCompatible;

            combinedImage.IsVisible = false;
            recipient1Image.IsVisible = false;
            recipient2Image.IsVisible = false;
        }

        /// <summary>
        /// A compatible result gets one fixed text; an incompatible one gets the longer advice text
        /// only when the rules apply.
        /// </summary>
        private void ShowTexts()
        {
            if (ViewModel.AlmacenamientoCompatible)
            {
                CaptionLabel.Text = "Almacenamiento conjunto compatible";
                CaptionLabel.Style = (Style) Application.Current.Resources["CompatibleTitleStyle"];
                TextLabel.Text =
                    "Evalúe el almacenamiento conjunto para ver cómo disponer correctamente los productos químicos (ver FDS y otras fuentes información).";
            }
            else
            {
                CaptionLabel.Text = "Almacenamiento conjunto incompatible";
                CaptionLabel.Style = (Style) Application.Current.Resources["IncompatibleTitleStyle"];

                if (ViewModel.Aplica)
                {
                    TextLabel.Text =
                        "Existe riesgo si se almacenan conjuntamente y hay una rotura del envase o embalaje. Separe los productos químicos en almacenes independientes, armarios protegidos, etc. VER RAPQ";
                }
                else
                {
                    TextLabel.Text =
                        "Existe riesgo si se almacenan conjuntamente y hay una rotura del envase o embalaje.";
                }
            }

            // The notes section stays hidden when there are no notes.
            NotasLayout.IsVisible = ViewModel.Consideraciones.Count != 0;
            ButtonsGrid.IsVisible = true;
        }

        /// <summary>
        /// Clears both containers' phrases and combustible flags on the bound view model before
        /// popping back.
        /// </summary>
        private void OnNewClicked(object sender, System.EventArgs e)
        {
            ViewModel.DelAllFraseHA();
            ViewModel.DelAllFraseHB();

            Navigation.PopAsync();
        }

        private void OnSendClicked(object sender, System.EventArgs e)
        {
            Navigation.PushAsync(new SendResultsPage(ViewModel));
        }
    }
}

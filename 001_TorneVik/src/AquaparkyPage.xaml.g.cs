using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorneVik {

    public partial class AquaparkyPage : ContentPage {

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent() {
            var title = new Grid();
            searchBar = new SearchBar { StyleId = "searchBar" };
            strediskaListView = new ListView { StyleId = "strediskaListView" };

            this.SetDynamicResource(VisualElement.StyleProperty, "pageStyle");
            Shell.SetFlyoutBehavior(this, FlyoutBehavior.Disabled);

            var label = new Label();
            label.Text = (string)((IMarkupExtension)new TranslateExtension { Text = "txtAppName" }).ProvideValue(null);
            label.SetDynamicResource(VisualElement.StyleProperty, "titleStyle");
            Shell.SetTitleView(this, label);

            var aquaparkyMenuItem = new ToolbarItem();
            aquaparkyMenuItem.Text = (string)((IMarkupExtension)new TranslateExtension { Text = "txtMainPagePanoramaItem3Header" }).ProvideValue(null);
            aquaparkyMenuItem.Clicked += this.OnFavoritesActivated;
            aquaparkyMenuItem.Order = new OnPlatform<ToolbarItemOrder> { iOS = ToolbarItemOrder.Primary, Android = ToolbarItemOrder.Primary, WinPhone = ToolbarItemOrder.Secondary };
            aquaparkyMenuItem.SetValue(MenuItem.IconProperty, (FileImageSource)new OnPlatform<FileImageSource> { iOS = "ic_star_white.png", Android = "ic_star_white.png" });
            this.ToolbarItems.Add(aquaparkyMenuItem);

            var settingsMenuItem = new ToolbarItem();
            settingsMenuItem.Text = (string)((IMarkupExtension)new TranslateExtension { Text = "txtNastaveniaLbl" }).ProvideValue(null);
            settingsMenuItem.Clicked += this.OnSettingsActivated;
            settingsMenuItem.Order = new OnPlatform<ToolbarItemOrder> { iOS = ToolbarItemOrder.Primary, Android = ToolbarItemOrder.Primary, WinPhone = ToolbarItemOrder.Secondary };
            settingsMenuItem.SetValue(MenuItem.IconProperty, (FileImageSource)new OnPlatform<FileImageSource> { iOS = "ic_settings_white.png", Android = "ic_settings_white.png" });
            this.ToolbarItems.Add(settingsMenuItem);

            title.RowSpacing = 0d;
            title.SetDynamicResource(VisualElement.BackgroundColorProperty, "App2Color");
            title.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            title.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            searchBar.Placeholder = (string)((IMarkupExtension)new TranslateExtension { Text = "xSearch" }).ProvideValue(null);
            searchBar.TextColor = (Color)Application.Current.Resources["App1Color"];
            searchBar.TextChanged += this.FilterList;
            title.Children.Add(searchBar);

            Grid.SetRow(strediskaListView, 1);
            strediskaListView.SetBinding(ListView.ItemsSourceProperty, "Akvaparky");
            strediskaListView.SetDynamicResource(VisualElement.BackgroundColorProperty, "App2Color");
            strediskaListView.IsGroupingEnabled = true;
            strediskaListView.GroupDisplayBinding = new Binding("Key");
            strediskaListView.HasUnevenRows = true;
            strediskaListView.ItemTapped += this.OnItemTapped;

            var groupHeaderLoader = new GroupHeaderTemplateLoader();
            var groupHeaderTemplate = new DataTemplate(groupHeaderLoader.LoadDataTemplate);
            groupHeaderLoader.parentValues = new object[] { groupHeaderTemplate, strediskaListView, title, this };
            groupHeaderLoader.root = this;
            strediskaListView.GroupHeaderTemplate = groupHeaderTemplate;

            var itemLoader = new ItemTemplateLoader();
            var itemTemplate = new DataTemplate(itemLoader.LoadDataTemplate);
            itemLoader.parentValues = new object[] { itemTemplate, strediskaListView, title, this };
            itemLoader.root = this;
            strediskaListView.ItemTemplate = itemTemplate;

            title.Children.Add(strediskaListView);
            this.Content = title;
        }
    }
}

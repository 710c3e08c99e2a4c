using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorneVik {

    public partial class AquaparkyPage : ContentPage {

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private SearchBar searchBar;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private Image BackgroundGeneral;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private StackLayout m_stackVorProgress;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private StackLayout m_stackName;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private StackLayout m_pStackListView;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private Grid m_pGridFirstData;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private StackLayout m_pCustomListView;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private ListView strediskaListView;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent() {
            var title = new Grid();
            searchBar = new SearchBar { StyleId = "searchBar" };
            strediskaListView = new ListView { StyleId = "strediskaListView" };
            var nearestGrid = new Grid();
            BackgroundGeneral = new Image { StyleId = "BackgroundGeneral" };
            m_stackVorProgress = new StackLayout { StyleId = "m_stackVorProgress" };
            m_stackName = new StackLayout { StyleId = "m_stackName" };
            m_pStackListView = new StackLayout { StyleId = "m_pStackListView" };
            m_pGridFirstData = new Grid { StyleId = "m_pGridFirstData" };
            m_pCustomListView = new StackLayout { StyleId = "m_pCustomListView" };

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
            title.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            title.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            searchBar.Placeholder = (string)((IMarkupExtension)new TranslateExtension { Text = "xSearch" }).ProvideValue(null);
            searchBar.TextColor = (Color)Application.Current.Resources["App1Color"];
            searchBar.TextChanged += this.FilterList;
            title.Children.Add(searchBar);

            // The water parks nearest the stored position, above the grouped list.
            Grid.SetRow(nearestGrid, 1);
            BackgroundGeneral.Aspect = Aspect.AspectFill;
            nearestGrid.Children.Add(BackgroundGeneral);

            m_stackVorProgress.SetDynamicResource(Xamarin.Forms.Layout.PaddingProperty, "defaultPadding");

            m_stackName.Orientation = StackOrientation.Horizontal;
            var nameIcon = new Label { FontFamily = "FA-S", VerticalOptions = LayoutOptions.Center };
            nameIcon.SetDynamicResource(Label.TextProperty, "IconPool");
            nameIcon.SetDynamicResource(Label.TextColorProperty, "App4Color");
            m_stackName.Children.Add(nameIcon);
            var nameLabel = new Label { FontAttributes = FontAttributes.Bold };
            nameLabel.Text = (string)((IMarkupExtension)new TranslateExtension { Text = "txtMojaPoloha" }).ProvideValue(null);
            nameLabel.SetDynamicResource(VisualElement.StyleProperty, "labelStyleBig");
            m_stackName.Children.Add(nameLabel);
            m_stackVorProgress.Children.Add(m_stackName);

            // The updating indicator, shown by ListViewUIFunc while the service is asked.
            m_pStackListView.Children.Add(new ActivityIndicator { IsVisible = false, IsRunning = false });
            m_pStackListView.Children.Add(m_pGridFirstData);
            m_pStackListView.Children.Add(m_pCustomListView);
            // The rows start from the ones stored by the last refresh.
            ListViewUIFunc.ChangeListItemValue(m_pStackListView, m_pGridFirstData, m_pCustomListView, ListViewDB.Aquapark_list);
            m_stackVorProgress.Children.Add(m_pStackListView);

            nearestGrid.Children.Add(m_stackVorProgress);
            title.Children.Add(nearestGrid);

            Grid.SetRow(strediskaListView, 2);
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

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlC", "2.0.0.0")]
        class GroupHeaderTemplateLoader {
            internal object[] parentValues;
            internal AquaparkyPage root;

            internal object LoadDataTemplate() {
                return root.CreateGroupHeaderTemplate().CreateContent();
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlC", "2.0.0.0")]
        class ItemTemplateLoader {
            internal object[] parentValues;
            internal AquaparkyPage root;

            internal object LoadDataTemplate() {
                return root.CreateAquaparkCell();
            }
        }
    }
}

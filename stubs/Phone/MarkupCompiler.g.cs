// Stand-in for the phone's markup compiler: each XAML class's x:Name fields and InitializeComponent.
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace MelroVan
{
    public partial class App
    {
        public void InitializeComponent()
        {
            LoadComponent(this, new Uri("/MelroVan;component/App.xaml", UriKind.Relative));
        }
    }

    public partial class MainPage
    {
        internal TextBox tbSearchName;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/MelroVan;component/MainPage.xaml", UriKind.Relative));
            tbSearchName = (TextBox)FindName("tbSearchName");
        }
    }
}

namespace MelroVan.View
{
    public partial class Chapter
    {
        internal Image imgPic;
        internal TextBlock tbDescription;
        internal Pivot pContent;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/MelroVan;component/View/Chapter.xaml", UriKind.Relative));
            imgPic = (Image)FindName("imgPic");
            tbDescription = (TextBlock)FindName("tbDescription");
            pContent = (Pivot)FindName("pContent");
        }
    }

    public partial class Page
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/MelroVan;component/View/Page.xaml", UriKind.Relative));
        }
    }
}

/*
 * A tile that shows one file's name, modified date, icon and linked-file count. MainWindow uses it
 * both as the header for the current main file and as each entry in its list. Setting Title, Date
 * or Icon writes straight into the named controls, and setting ChildCount changes the count text
 * through a fade out and back in. A mouse press hands bLinkID back to MainWindow.SelectChild,
 * which decides what the click means.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace b.Linkr {
public partial class bLinkrItem: UserControl {
    /// <summary>
    /// Leaves mMainWindow unset. MainWindow builds its items through the constructor that takes the
    /// window.
    /// </summary>
    public bLinkrItem() {
        InitializeComponent();
    }
    public bLinkrItem(MainWindow mainWindow) {
        InitializeComponent();
        mMainWindow = mainWindow;
    }
    public bLinkrItem(MainWindow mainWindow, FileInfo fil) {
        InitializeComponent();
        mMainWindow = mainWindow;
    }
    /// <summary>
    /// Window that receives this item's clicks through SelectChild.
    /// </summary>
    private MainWindow mMainWindow;
    /// <summary>
    /// Path this item stands for. It is passed to SelectChild on a click and compared there with
    /// the current main file.
    /// </summary>
    private string msbLinkID = "";
    public string bLinkID {
        get { return msbLinkID; }
        set { msbLinkID = value; }
    }
    private string msbLinkParentID = "";
    public string bLinkParentID {
        get { return msbLinkParentID; }
        set { msbLinkParentID = value; }
    }
    private string msTitle = "";
    public string Title {
        get { return msTitle; }
        set {
            msTitle = value;
            tbbLinkTitle.Text = msTitle;
        } 
    }
    private string msDate = "";
    public string Date {
        get { return msDate; }
        set {
            msDate = value;
            // Callers pass a short date string, and the label adds the "Modified " prefix.
            tbbLinkDate.Text = "Modified " + msDate;
        } 
    }
    private int miChildCount;
    public int ChildCount {
        get { return miChildCount; }
        set {
            miChildCount = value;
            ChangeChildren();
        }
    }
    /// <summary>
    /// Fades the count text out over 248 ms, writes the new wording when that finishes, then fades
    /// it back in over 420 ms. The wording reads ChildCount when the fade-out completes, so if the
    /// count is set twice quickly, the later value is shown. A count of 3 gives "3 related files.",
    /// 1 gives "1 related file.", and 0 or less gives "No related files."
    /// </summary>
    private void ChangeChildren() {
        try {
            Storyboard objFadeOutStoryboard = new Storyboard();
            TimeSpan duration = new TimeSpan(0, 0, 0, 0, 248);
            DoubleAnimation FadeOutAnimation = new DoubleAnimation();
            FadeOutAnimation.From = 1;
            FadeOutAnimation.To = 0;
            FadeOutAnimation.Duration = new Duration(duration);
            Storyboard.SetTarget(FadeOutAnimation, tbbLinkChildren);
            Storyboard.SetTargetProperty(FadeOutAnimation, new PropertyPath(TextBlock.OpacityProperty));
            objFadeOutStoryboard.Children.Add(FadeOutAnimation);
            objFadeOutStoryboard.Completed += (args, evts) => {
                if (ChildCount > 1)
                    tbbLinkChildren.Text = ChildCount.ToString() + " related files.";
                else if (ChildCount == 1)
                    tbbLinkChildren.Text = "1 related file.";
                else
                    tbbLinkChildren.Text = "No related files.";
                Storyboard objFadeInStoryboard = new Storyboard();
                duration = new TimeSpan(0, 0, 0, 0, 420);
                DoubleAnimation FadeAnimation = new DoubleAnimation();
                FadeAnimation.From = 0;
                FadeAnimation.To = 1;
                FadeAnimation.Duration = new Duration(duration);
                Storyboard.SetTarget(FadeAnimation, tbbLinkChildren);
                Storyboard.SetTargetProperty(FadeAnimation, new PropertyPath(TextBlock.OpacityProperty));
                objFadeInStoryboard.Children.Add(FadeAnimation);
                objFadeInStoryboard.Begin();
            };
            objFadeOutStoryboard.Begin();
        } catch (System.Exception ex) {
           throw ex;
        }
    }
    private BitmapImage mimgIcon = new BitmapImage();
    public BitmapImage Icon {
        get { return mimgIcon; }
        set {
            mimgIcon = value;
            bLinkImage.Source = mimgIcon;
        }
    }
    /// <summary>
    /// The click has no meaning by itself here. MainWindow compares this bLinkID with its current
    /// main file to choose between previewing and switching.
    /// </summary>
    private void bLinkGrid_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
        try {
            mMainWindow.SelectChild(bLinkID);
        } catch (System.Exception ex) {
           throw ex;
        }
    }
}
}

/*
 * Keeps a set of linked files as a list of bLinkParent records, each holding a path and the paths
 * linked to it. Adding a file to the current main file also links it back the other way. The
 * header item (the field named bLinkParent) shows the current main file, and lstbLinks shows its
 * linked files as bLinkrItem entries whose clicks come back through SelectChild. Changing the main
 * file goes through ParentHide, which fades the header out before ParentShow fills it, fades it in
 * and records the history. Save writes the set as XML and OpenbLinkrFile reads it back, while
 * mbDocumentSaved and CheckSaved guard unsaved changes before New or Open clears everything.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Microsoft.Win32;
using System.Xml;
using WpfDocumentPreviewer;
using System.Drawing;

namespace b.Linkr {
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
public partial class MainWindow: Window {
        /// <summary>
        /// The header starts fully transparent, which ParentHide and ParentShow read as hidden
        /// until a first main file is shown. It sits in column 6 of the toolbar grid, and the
        /// previewer sits in column 2 of the preview grid.
        /// </summary>
        public MainWindow() {
            InitializeComponent();
            try {
                bLinkParent = new bLinkrItem(this);
                bLinkParent.Opacity = 0;
                bLinkParent.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 255, 255));
                bLinkParent.Margin = new Thickness(5);
                GridToolbar.Children.Add(bLinkParent);
                Grid.SetColumn(bLinkParent, 6);
                FileViewer = new WpfDocumentPreviewer.PreviewerControl();
                gridPreviewItems.Children.Add(FileViewer);
                Grid.SetColumn(FileViewer, 2);
            } catch (Exception ex) {
                logException(ex);
            }
        }
        private void cmdHistory_Click(object sender, RoutedEventArgs e) {
            // Passes the history list, so entries appear most recent first, in the order
            // ParentShow keeps.
            ListParents(mlstHistory);
        }

        private void cmdNew_Click(object sender, RoutedEventArgs e) {
            if (!CheckSaved())
                return;
            New();
        }

        private void cmdOpen_Click(object sender, RoutedEventArgs e) {
            OpenbLinkrFile();
        }

        private void cmdAdd_Click(object sender, RoutedEventArgs e) {
            Add();
        }

        private void cmdSave_Click(object sender, RoutedEventArgs e) {
            Save();
        }

        private void cmdList_Click(object sender, RoutedEventArgs e) {
            ListParents();
        }

        /// <summary>
        /// Shortcuts fire only when Control is the sole modifier, so combinations such as
        /// Ctrl+Shift+S do nothing. Ctrl+O asks about unsaved changes inside OpenbLinkrFile itself.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e) {
            try {
                if (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control) {
                    switch (e.Key) {
                        case System.Windows.Input.Key.A:
                            Add();
                            break;
                        case System.Windows.Input.Key.L:
                            ListParents();
                            break;
                        case System.Windows.Input.Key.N:
                            // Like the New button, this asks first when the set is unsaved.
                            if (CheckSaved())
                                New();
                            break;
                        case System.Windows.Input.Key.O:
                            OpenbLinkrFile();
                            break;
                        case System.Windows.Input.Key.S:
                            Save();
                            break;
                    }
                }
            } catch (System.Exception ex) {
                logException(ex);
            }
        }

        /// <summary>
        /// Dropped files take the same path as files chosen in the Add dialog, so the first drop
        /// onto an empty set makes its first file the main file.
        /// </summary>
        private void lstbLinks_Drop(object sender, System.Windows.DragEventArgs e) {
            try {
                if (e.Data.GetDataPresent(System.Windows.DataFormats.FileDrop)) {
                    string[] Files = (string[])e.Data.GetData(System.Windows.DataFormats.FileDrop);
                    AddFile(Files);
                }
            } catch (System.Exception ex) {
                logException(ex);
            }
        }

        /// <summary>
        /// Returns true when the current set may be discarded: it was already saved, the user chose
        /// No, or the user chose Yes and Save succeeded. Cancel, or a Yes whose save is abandoned
        /// or fails, returns false so the caller stops.
        /// </summary>
        bool CheckSaved() {
            bool bSaved = false;
            try {
                if (!mbDocumentSaved) {
                    MessageBoxResult result = System.Windows.MessageBox.Show("The current document has not been saved.  Do you wish to save?", "Save " + AppName() + " document.", MessageBoxButton.YesNoCancel);
                    switch (result) {
                        case System.Windows.MessageBoxResult.Cancel:
                            return bSaved;
                        case System.Windows.MessageBoxResult.Yes:
                            bSaved = Save();
                            break;
                        case System.Windows.MessageBoxResult.No:
                            bSaved = true;
                            break;
                    }
                } else {
                    bSaved = true;
                }
            } catch (System.Exception ex) {
                logException(ex);
            }
            return bSaved;
        }

        /// <summary>
        /// Clears the list, every record and the history. It also forgets the document path so the
        /// next Save asks for one, and marks the empty set as saved so a later New or Open won't
        /// prompt about it.
        /// </summary>
        void New() {
            try {
                ParentHide();
                lstbLinks.Items.Clear();
                EnableButtons(true);
                mbLinkParents.Clear();
                mlstHistory.Clear();
                msbLinkrDocumentFileName = "";
                mbDocumentSaved = true;
                Title = AppName();
            } catch (System.Exception ex) {
                logException(ex);
            }
        }

        /// <summary>
        /// With no main file yet, only one file can be picked, because that file becomes the main
        /// file. Afterwards several files can be picked as linked files.
        /// </summary>
        void Add() {
            try {
                OpenFileDialog openAddDialog = new OpenFileDialog();

                openAddDialog.Filter = "All files (*.*)|*.*";
                if (mbLinkParents.Count > 0) {
                    openAddDialog.Multiselect = true;
                    openAddDialog.Title = "Select Files";
                } else {
                    openAddDialog.Title = "Select File";
                    openAddDialog.Multiselect = false;
                }
                if (openAddDialog.ShowDialog() == true) {
                    AddFile(openAddDialog.FileNames);
                }
                openAddDialog = null;
            } catch (System.Exception ex) {
                logException(ex);
            }
        }

        /// <summary>
        /// For example, dropping a, b and c onto an empty set: a becomes the main file, then b and
        /// c become its linked files, because the set is no longer empty after a. The set is marked
        /// unsaved even when every file was already linked.
        /// </summary>
        void AddFile(string[] files) {
            try {
                foreach (string f in files) {
                    if (mbLinkParents.Count == 0) {
                        AddParent(files[0]);
                    } else {
                        AddChild(f);
                    }
                }
                mbDocumentSaved = false;
            } catch (System.Exception ex) {
                logException(ex);
            }
        }

        /// <summary>
        /// Returns true only after the XML is written. The first save asks for a path and reuses it
        /// afterwards, overwriting without asking. With no main files, or a cancelled dialog, it
        /// returns false and writes nothing.
        /// </summary>
        bool Save() {
            bool bSaved = false;
            try {
                // are there any items to save?
                if (mbLinkParents.Count == 0) {
                    MessageBox.Show("There are no linked files to save.", "No files", MessageBoxButton.OK, MessageBoxImage.Information);
                    return bSaved;
                }
                //get a name for the xml file
                if (msbLinkrDocumentFileName.Trim().Length == 0) {
                    SaveFileDialog saveDocDialog = new SaveFileDialog();
                    saveDocDialog.Title = "Save " + AppName() + " document";
                    saveDocDialog.DefaultExt = ".xml";
                    saveDocDialog.Filter = AppName() + " document (.xml)|*.xml";
                    if (saveDocDialog.ShowDialog() == true) {
                        msbLinkrDocumentFileName = saveDocDialog.FileName;
                        FileInfo fil = new FileInfo(saveDocDialog.FileName);
                        Title = AppName() + ": " + fil.Name;
                        fil = null;
                    } else {
                        return bSaved;
                    }
                    saveDocDialog = null;
                }
                
                //create the xml
                XmlDocument xm = new XmlDocument();
                XmlAttribute atrPath;
                //top element
                XmlElement elDoc = xm.CreateElement("b.Linkr_Document");
                XmlDeclaration xDec = xm.CreateXmlDeclaration("1.0", null, null);
                xm.AppendChild(xDec);
                xm.AppendChild(elDoc);

                //loop thru parents
                foreach (bLinkParent p in mbLinkParents) {
                    XmlNode elParentNode = xm.CreateElement("bLinkParent");
                    atrPath = xm.CreateAttribute("Path");
                    atrPath.Value = p.bLinkID;
                    elParentNode.Attributes.Append(atrPath);
                    elDoc.AppendChild(elParentNode);
                    List<string> children = p.GetChildren();
                    // loop thru children
                    foreach (string c in children) {
                        XmlNode elChildNode = xm.CreateElement("bLinkChild");
                        atrPath = xm.CreateAttribute("Path");
                        atrPath.Value = c;
                        elChildNode.Attributes.Append(atrPath);
                        elParentNode.AppendChild(elChildNode);
                    }
                }                
                // Only after the write succeeds is the set marked saved. An exception skips these
                // steps, shows the error and leaves the set unsaved.
                xm.Save(msbLinkrDocumentFileName);
                bSaved = true;
                mbDocumentSaved = true;
                SystemSounds.Beep.Play();
                xm = null;
                atrPath = null;
                elDoc = null;
            } catch (System.Exception ex) {
                logException(ex);
            }
            return bSaved;
        }

        /// <summary>
        /// Clears the current set through New before reading, then registers every element under
        /// the root as a main file with its linked paths. Only the first one is shown: it becomes
        /// the current main file, its linked files fill the list, and its count goes to the header.
        /// </summary>
        void OpenbLinkrFile() {
            try {
                if (CheckSaved()) {
                    OpenFileDialog openDocDialog = new OpenFileDialog();
                    openDocDialog.Filter = AppName() + " files (*.xml)|*.xml";
                    openDocDialog.Multiselect = false;
                    openDocDialog.Title = "Select " + AppName() + "file.";
                    if (openDocDialog.ShowDialog() == true) {
                        bool bHasFirstParent = false;
                        string sPath = "";
                        short iChildCount = 0;
                        //start anew
                        New();
                        FileInfo filDocument = new FileInfo(openDocDialog.FileName);
                        Title = AppName() + ": " + filDocument.Name;
                        msbLinkrDocumentFileName = openDocDialog.FileName;
                        XmlDocument docbLinkr = new XmlDocument();
                        // With no resolver, the loader fetches no external resources named in the
                        // file.
                        docbLinkr.XmlResolver = null;
                        docbLinkr.Load(openDocDialog.FileName);
                        // Every child of the root is taken as a main file whatever its element
                        // name, and each of its children as a linked path. A node without a Path
                        // attribute throws, the error is shown, and what was read so far stays
                        // loaded.
                        XmlNode nodeTop = docbLinkr.SelectSingleNode("/b.Linkr_Document");
                        foreach (XmlNode node in nodeTop) {
                            sPath = node.Attributes["Path"].Value;
                            FileInfo fil = new FileInfo(sPath);
                            if (!bHasFirstParent) {
                                ParentHide(fil);
                                msCurrentParent = fil.FullName;
                            }
                            bLinkParent bLP = new bLinkParent(this);
                            bLP.bLinkID = sPath;
                            mbLinkParents.Add(bLP);
                            foreach (XmlNode d in node) {
                                sPath = d.Attributes["Path"].Value;
                                bLP.AddChild(sPath);
                                if (!bHasFirstParent) {
                                    LoadChild(sPath);
                                    iChildCount++;
                                }
                            }
                            if (!bHasFirstParent)
                                bLinkParent.ChildCount = iChildCount;
                            // Set after the first main file, so later ones are only registered,
                            // not shown.
                            bHasFirstParent = true;
                        }
                        docbLinkr = null;
                        nodeTop = null;
                        filDocument = null;
                    }
                    openDocDialog = null;
                }
            } catch (System.Exception ex) {
                logException(ex);
            }
        }

        /// <summary>
        /// Shows every main file, or the given main files, as list entries and hides the header, so
        /// clicking an entry makes it the current parent.
        /// </summary>
        void ListParents(IEnumerable<string> parents = null) {
            try {
                // list all parents
                ParentHide();
                lstbLinks.Items.Clear();
                // A null argument lists every registered main file in the order added. The history
                // passes its own paths, most recent first.
                foreach (string p in parents ?? mbLinkParents.Select(x => x.bLinkID)) {
                    LoadChild(p);
                }
            } catch (System.Exception ex) {
                logException(ex);
            }
        }

        /// <summary>
        /// Turns the history, save, add and list buttons on or off together; New turns them on.
        /// </summary>
        void EnableButtons(bool Enable) {
            try {
                cmdHistory.IsEnabled = Enable;
                cmdSave.IsEnabled = Enable;
                cmdAdd.IsEnabled = Enable;
                cmdList.IsEnabled = Enable;
            } catch (System.Exception ex) {
                logException(ex);
            }
        }

        /// <summary>
        /// With ChildParent false, the path becomes a new main file, shown in the header and made
        /// current. With ChildParent true, it is a newly linked file: it gets a record of its own,
        /// or already has one, and the current main file is added to that record so links run both
        /// ways. A path already registered, passed without ChildParent, changes nothing.
        /// </summary>
        void AddParent(string fileName, bool ChildParent = false) {
            try {
                bool bFound = false;
                foreach (bLinkParent bP in mbLinkParents) {
                    if (bP.bLinkID == fileName) {
                        bFound = true;
                        if (ChildParent)
                            bP.AddChild(msCurrentParent);
                        break;
                    }
                }
                // A path already registered as a parent only gains the back link.
                if (!bFound) {
                    // create the new parent
                    bLinkParent bNewLink = new bLinkParent(this);
                    bNewLink.bLinkID = fileName;
                    mbLinkParents.Add(bNewLink);
                    if (!ChildParent) {
                        //load the parent window
                        FileInfo filFile = new FileInfo(fileName);
                        ParentHide(filFile);
                        msCurrentParent = fileName;
                    } else {
                        // add child to parent
                        bNewLink.AddChild(msCurrentParent);
                    }
                }
            } catch (System.Exception ex) {
                logException(ex);
            }
        }

        /// <summary>
        /// Only the record matching msCurrentParent takes the file. For example, with main file A
        /// and a new file B, A's list gains B, B appears in the list, the header count becomes A's
        /// new count, and AddParent gives B a record linking back to A. Adding B again finds it
        /// already present and stops.
        /// </summary>
        void AddChild(string fileName) {
            try {
                foreach (bLinkParent p in mbLinkParents) {
                    if (p.bLinkID == msCurrentParent) {
                        if (p.AddChild(fileName)) {
                            // check to see if in list already. No need to load another
                            break;
                        } else {
                            //add to list
                            LoadChild(fileName);
                            // The header count follows what the parent holds, so a duplicate
                            // leaves it unchanged.
                            bLinkParent.ChildCount = p.ChildCount();
                            // now add as parent.
                            AddParent(fileName, true);
                        }
                        break;
                    }
                }
            } catch (System.Exception ex) {
                logException(ex);
            }
        }

        /// <summary>
        /// Builds one list entry for the path, with its date and icon read from the file system. An
        /// icon that can't be read leaves the entry's image empty.
        /// </summary>
        void LoadChild(string fileName) {
            try {
                bLinkrItem bItem = new bLinkrItem(this);
                FileInfo fil = new FileInfo(fileName);
                bItem.Title = fil.Name;
                bItem.Date = fil.LastWriteTime.ToShortDateString();
                bItem.Icon = FileIcon(fil);
                bItem.bLinkID = fileName;
                bItem.Background = System.Windows.Media.Brushes.LightGray;
                bItem.Width = 280;
                lstbLinks.Items.Add(bItem);
            } catch (System.Exception ex) {
                logException(ex);
            }
        }

        public void SelectChild(string fileName) {
            try {
                // Clicking the main file while its header shows toggles the preview pane; clicking
                // any other entry, or the main file's entry in a list of main files, makes it the
                // new main file.
                if (fileName == msCurrentParent && bLinkParent.Opacity > 0) {
                    // preview the parent document if found.
                    if (!mbFileViewer) {
                        // Opens a 300-pixel preview column and a 5-pixel splitter gap and hands
                        // the path to the previewer. The next such click sets both widths back to
                        // 0.
                        PreviewColumn.Width = new GridLength(300);
                        GridSplitter.Width = new GridLength(5);
                        FileViewer.FileName = fileName;
                        mbFileViewer = true;
                    } else {
                        PreviewColumn.Width = new GridLength(0);
                        GridSplitter.Width = new GridLength(0);
                        mbFileViewer = false;
                    }
                } else {
                    // Switching: the header fades to the new file while the list is refilled at
                    // once with that file's linked paths. A path with no record of its own leaves
                    // the list empty.
                    FileInfo fil = new FileInfo(fileName);
                    ParentHide(fil);
                    lstbLinks.Items.Clear();
                    foreach (bLinkParent bP in mbLinkParents) {
                        if (bP.bLinkID == fileName) {
                            // list the children of the new parent
                            List<string> bChildren = bP.GetChildren();
                            foreach (string c in bChildren) {
                                LoadChild(c);
                            }
                            break;
                        }
                    }
                    // Set now rather than when the header finishes fading in, so the next click
                    // already compares against the new file.
                    msCurrentParent = fileName;
                }
            } catch (System.Exception ex) {
                logException(ex);
            }
        }

        /// <summary>
        /// Always closes the preview column and its gap. With a file, the header reappears for it
        /// after the fade-out; without one it stays hidden.
        /// </summary>
        void ParentHide(FileInfo filParent = null) {
            try {
                PreviewColumn.Width = new GridLength(0);
                GridSplitter.Width = new GridLength(0);
                mbFileViewer = false;
                // Opacity above 0 means the header is showing. It fades from its current opacity
                // to 0 over 248 ms and only then calls ParentShow, so the new content never
                // appears on the fading header.
                if (bLinkParent.Opacity > 0) {
                    Storyboard objHideStoryboard = new Storyboard();
                    TimeSpan duration = new TimeSpan(0, 0, 0, 0, 248);
                    DoubleAnimation FadeAnimation = new DoubleAnimation();
                    FadeAnimation.From = bLinkParent.Opacity;
                    FadeAnimation.To = 0;
                    FadeAnimation.Duration = new Duration(duration);
                    Storyboard.SetTarget(FadeAnimation, bLinkParent);
                    Storyboard.SetTargetProperty(FadeAnimation, new PropertyPath(TextBlock.OpacityProperty));
                    objHideStoryboard.Children.Add(FadeAnimation);
                    if (filParent != null)
                        objHideStoryboard.Completed += (args, evts) => {
                            ParentShow(filParent); } ;
                    objHideStoryboard.Begin();
                } else {
                    if (filParent != null)
                        ParentShow(filParent);
                }
            } catch (System.Exception ex) {
                logException(ex);
            }
        }

        /// <summary>
        /// Fills the header for filParent and fades it in from 0 over 444 ms. The count comes from
        /// the record whose bLinkID equals the file's FullName, so a record stored under another
        /// spelling of the path, or no record at all, shows 0. Setting ChildCount also starts the
        /// item's own count fade.
        /// </summary>
        void ParentShow(FileInfo filParent) {
            try {
                Storyboard objShowStoryboard = new Storyboard();
                TimeSpan duration = new TimeSpan(0, 0, 0, 0, 444);
                DoubleAnimation FadeAnimation = new DoubleAnimation();
                short iChildCount = 0;
                // Every change of the current parent shows it here, so the history is kept here:
                // most recent first, each once.
                mlstHistory.Remove(filParent.FullName);
                mlstHistory.Insert(0, filParent.FullName);
                bLinkParent bP = mbLinkParents.Find(x => x.bLinkID == filParent.FullName);
                if (bP != null) {
                    List<string> bChildren = bP.GetChildren();
                    iChildCount = Convert.ToInt16(bChildren.Count());

                }
                bLinkParent.Title = filParent.Name;
                bLinkParent.bLinkID = filParent.FullName;
                bLinkParent.Date = filParent.LastWriteTime.ToShortDateString();
                bLinkParent.Icon = FileIcon(filParent);
                bLinkParent.ChildCount = iChildCount;
                FadeAnimation.From = 0;
                FadeAnimation.To = 1;
                FadeAnimation.Duration = new Duration(duration);
                Storyboard.SetTarget(FadeAnimation, bLinkParent);
                Storyboard.SetTargetProperty(FadeAnimation, new PropertyPath(TextBlock.OpacityProperty));
                objShowStoryboard.Children.Add(FadeAnimation);
                objShowStoryboard.Begin();
            } catch (System.Exception ex) {
                logException(ex);
            }
        }

        /// <summary>
        /// When the file's associated icon can't be extracted, for example for a path that no
        /// longer exists, the error is shown and an empty image is returned.
        /// </summary>
        private BitmapImage FileIcon(FileInfo fil) {
            BitmapImage bmpIcon = new BitmapImage();
            try {
                Icon icoIcon = SystemIcons.Application;
                icoIcon = System.Drawing.Icon.ExtractAssociatedIcon(fil.FullName);
                // The extracted icon and its temporary bitmap hold GDI handles, so both are
                // released once the pixels are copied.
                using (icoIcon)
                using (Bitmap bmpTemp = icoIcon.ToBitmap())
                    bmpIcon = Bitmap2BitmapImage(bmpTemp);
            } catch (System.Exception ex) {
                logException(ex);
            }
            return bmpIcon;
        }

        /// <summary>
        /// Encodes the GDI bitmap as PNG in memory and decodes it as a WPF image. The stream is
        /// rewound so decoding starts at the first byte. OnLoad makes EndInit read every pixel at
        /// once, so the image stays usable after the stream is disposed.
        /// </summary>
        private BitmapImage Bitmap2BitmapImage(Bitmap bitmap) {
            using (MemoryStream ms = new MemoryStream()) {
                bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                ms.Position = 0;
                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.StreamSource = ms;
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.EndInit();
                return bitmapImage;
            }
        }

        /// <summary>
        /// Uses the product name declared on the main window's assembly. It falls back to "b.Linkr"
        /// when none is declared or the lookup fails.
        /// </summary>
        private string AppName() {
            string appName = "b.Linkr";
            try {
                object[] attributes =
                System.Windows.Application.Current.MainWindow.GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), true);
                if (attributes != null && attributes.Length > 0) {
                    appName = (attributes[0] as AssemblyProductAttribute).Product;
                }
            } catch (System.Exception ex) {
                logException(ex);
            }
            return appName;
        }

        /// <summary>
        /// Path of the main file whose linked files are listed. It is compared by exact string with
        /// record IDs and with clicked paths.
        /// </summary>
        private string msCurrentParent = "";
        /// <summary>
        /// Empty until the first save or open, and Save asks for a path only while it is blank.
        /// </summary>
        private string msbLinkrDocumentFileName = "";
        /// <summary>
        /// Becomes false after any add and true again once a save succeeds. CheckSaved prompts only
        /// while it is false.
        /// </summary>
        private bool mbDocumentSaved = true;
        /// <summary>
        /// Public so bLinkParent records can report through it. Any failure while showing the
        /// message is swallowed.
        /// </summary>
        public void logException(System.Exception ex) {
            try {
                System.Windows.MessageBox.Show(ex.Message, "Oops, an error happened. Sorry.", MessageBoxButton.OK, MessageBoxImage.Error);
            } catch { }
        }
        /// <summary>
        /// Every main file of the set, in the order added. Save writes them in this order, and
        /// ListParents lists them in it.
        /// </summary>
        private 
        List<bLinkParent> mbLinkParents = new List<bLinkParent>();
        /// <summary>
        /// The header item at the top of the window, not a record of the bLinkParent class. Its
        /// opacity doubles as the flag for whether a main file is showing.
        /// </summary>
        private bLinkrItem bLinkParent;
        /// <summary>
        /// True while the preview column is open; ParentHide clears it when it closes the column.
        /// </summary>
        private bool mbFileViewer = false;
        /// <summary>
        /// Paths of main files as they were shown, most recent first and each once. New clears it.
        /// </summary>
        private List<string> mlstHistory = new List<string>();
        /// <summary>
        /// Previewer placed in the preview grid. It receives a path only when the preview opens.
        /// </summary>
        private WpfDocumentPreviewer.PreviewerControl FileViewer;
    }
}

// Stand-in for the third-party WpfDocumentPreviewer.PreviewerControl, which hosts the Windows
// preview handlers. This one shows the file's text in a read-only, wrapping text box instead.
using System;
using System.IO;
using System.Windows.Controls;

namespace WpfDocumentPreviewer {
public class PreviewerControl: UserControl {
    private TextBox mtbText = new TextBox();
    public PreviewerControl() {
        mtbText.IsReadOnly = true;
        mtbText.TextWrapping = System.Windows.TextWrapping.Wrap;
        mtbText.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
        Content = mtbText;
    }
    private string msFileName = "";
    public string FileName {
        get { return msFileName; }
        set {
            msFileName = value;
            mtbText.Text = (String.IsNullOrEmpty(msFileName) || !File.Exists(msFileName)) ? "" : File.ReadAllText(msFileName);
        }
    }
}
}

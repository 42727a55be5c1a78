/*
 * Holds one main file of a linked set: its path in bLinkID and the paths linked to it, with no
 * exact duplicates. MainWindow creates these records, reads their lists through GetChildren when
 * listing or saving, and receives their errors through its logException.
 */
using System;
using System.Collections.Generic;

namespace b.Linkr {
    public class bLinkParent {
        private MainWindow mMainWindow;
        public bLinkParent(MainWindow mainWindow) {
            mMainWindow = mainWindow;
        }
        private string msbLinkID = "";
        public string bLinkID {
            get { return msbLinkID; }
            set { msbLinkID = value; }
        }
        /// <summary>
        /// Paths linked to this main file. The comparison is ordinal, so two spellings of one path
        /// count as two entries.
        /// </summary>
        private List<string> mbLinkChildren = new List<string>();
        /// <summary>
        /// Returns true when Child was already present and nothing was added, and false when it was
        /// appended. For example, adding "a.txt" twice returns false, then true.
        /// </summary>
        public bool AddChild(string Child) {
            bool bFound = false;
            try {
                foreach (string s in mbLinkChildren) {
                    if (s == Child) {
                        bFound = true;
                        break;
                    }
                }
                if (!bFound)
                    mbLinkChildren.Add(Child);
            } catch (Exception e) {
                logException(e);
                return bFound;
            }
            return bFound;
        }
        public void RemoveChild(string Child) {
            try {
                mbLinkChildren.Remove(Child);
            } catch (System.Exception ex) {
                logException(ex);
            }
        }
        public int ChildCount() {
            return mbLinkChildren.Count;
        }
        /// <summary>
        /// Returns the field itself, so a caller that changes the list changes this record.
        /// </summary>
        public List<string> GetChildren() {
            return mbLinkChildren;
        }
        /// <summary>
        /// Shows the error through the owner window, as the rest of the program does.
        /// </summary>
        private void logException(Exception ex) {
            // Any failure of the window or its message box is swallowed, so reporting an error
            // never throws from here.
            try {
                mMainWindow.logException(ex);
            } catch 
            {}
        }
    }
}

/*
 * Wraps one LayoutPage for an attribute-driven property editor and guards its edits: the default
 * page can neither be renamed nor have autoRun changed.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core;

namespace Creator.Components.Wrappers {
    public class TGameLayoutPageWrapper {
        private List<LayoutPage> _pages;
        private LayoutPage _page;
        private bool _isDefault;

        public TGameLayoutPageWrapper(List<LayoutPage> pages, LayoutPage page, bool isDefault) {
            _pages = pages;
            _page = page;
            _isDefault = isDefault;
        }

        [Category("Page")]
        public string name {
            get { return _page.name; }
            set {
                // A rename is kept only if the name is non-empty and no other page in the list
                // already uses it; otherwise the old name stays.
                if (!_isDefault && !string.IsNullOrEmpty(value) && !_pages.Exists(p => p != _page && p.name == value))
                    _page.name = value;
            }
        }

        [Category("Page")]
        public bool autoRun {
            get { return _page.autoRun; }
            set {
                if (!_isDefault)
                    _page.autoRun = value;
            }
        }
    }
}

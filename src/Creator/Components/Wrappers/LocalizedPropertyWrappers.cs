/*
 * Three property-grid attributes whose text comes from the Strings resource table, looked up with
 * Resources.Culture. The description and display-name attributes look up their key once, in the
 * constructor, and pass the result to the base attribute. The category attribute hands the raw key
 * to CategoryAttribute and does the lookup in GetLocalizedString.
 */
using System.ComponentModel;
using Creator.Properties;

namespace Creator.Components.Wrappers {
    [System.AttributeUsage(System.AttributeTargets.All)]
    class LocalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute {
        static string Localize(string key) {
            return Strings.ResourceManager.GetString(key, Resources.Culture);
        }

        public LocalizedDescriptionAttribute(string key) : base(Localize(key)) {

        }
    }

    [System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Method | System.AttributeTargets.Property | System.AttributeTargets.Event)]
    class LocalizedDisplayNameAttribute : System.ComponentModel.DisplayNameAttribute {
        static string Localize(string key) {
            return Strings.ResourceManager.GetString(key, Resources.Culture);
        }

        public LocalizedDisplayNameAttribute(string key) : base(Localize(key)) {

        }
    }

    [System.AttributeUsage(System.AttributeTargets.All)]
    class LocalizedCategoryAttribute : CategoryAttribute {
        public LocalizedCategoryAttribute(string key) : base(key) {

        }

        /// <summary>
        /// CategoryAttribute calls this the first time its Category is read; a null result leaves
        /// the key itself as the category.
        /// </summary>
        protected override string GetLocalizedString(string key) {
            return Strings.ResourceManager.GetString(key, Resources.Culture);
        }
    }
}

// Stand-in for DevExpress (commercial UI controls), written for Lannoza on plain Windows Forms.
// This file: DevExpress.XtraEditors (SimpleButton is a plain Button) and the repository items,
// which only hold the settings the designer gives them.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class FormIconOptions
    {
        private readonly Form owner;

        internal FormIconOptions(Form owner) { this.owner = owner; }

        public Icon Icon { get { return owner.Icon; } set { if (value != null) owner.Icon = value; } }
    }

    public class SimpleButtonImageOptions
    {
        private readonly Button owner;

        internal SimpleButtonImageOptions(Button owner) { this.owner = owner; }

        public Image Image { get { return owner.Image; } set { owner.Image = value; } }
    }

    // A Button showing its image left of its text.
    public class SimpleButton : Button
    {
        private BorderStyles buttonStyle;

        public SimpleButton()
        {
            ImageOptions = new SimpleButtonImageOptions(this);
            ImageAlign = ContentAlignment.MiddleLeft;
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public SimpleButtonImageOptions ImageOptions { get; private set; }

        public BorderStyles ButtonStyle
        {
            get { return buttonStyle; }
            set { buttonStyle = value; FlatStyle = value == BorderStyles.Flat ? FlatStyle.Flat : FlatStyle.Standard; }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { NoBorder = 0, Flat = 2 }

    public enum ButtonPredefines { Combo = 1 }

    public enum TextEditStyles { DisableTextEditor = 1 }

    public class EditorButton
    {
        /// <summary>
        /// The kind is dropped in this stub; in DevExpress this constructor keeps it in the
        /// button's Kind property.
        /// </summary>
        public EditorButton(ButtonPredefines kind) { }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : ISupportInitialize
    {
        internal RepositoryItem() { AutoHeight = true; }

        public string Name { get; set; }
        public bool AutoHeight { get; set; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
    }

    public class RepositoryItemImageEdit : RepositoryItem
    {
        public RepositoryItemImageEdit() { Buttons = new List<EditorButton>(); }

        public List<EditorButton> Buttons { get; private set; }
        public BorderStyles ButtonsStyle { get; set; }
        public ContentAlignment PictureAlignment { get; set; }
        public TextEditStyles TextEditStyle { get; set; }
    }
}

/*
 * A section view model whose panel shows whatever object is put in Content, and which accepts a
 * navigation argument only when that argument is a Type equal to the runtime type of the content.
 */
using System;
using SynoVex.Welnolia.Refonte.ViewModels;

namespace SynoVex.Welnolia.Refonte.UserInterface
{
    /// <summary>
    /// SectionViewModel qui affiche son contenu en dur dans un panel
    /// </summary>
    public class DummyAccessPanelViewModel : AccessPanelViewModel
    {
        #region Private vars
        private object m_Content;
        #endregion

        #region Properties
        public object Content
        {
            get { return m_Content; }
            set
            {
                // Setting the same reference again raises no Content notification, because != on
                // object compares references.
                if (value != m_Content)
                {
                    m_Content = value;
                    OnPropertyChanged("Content");
                }
            }
        }
        #endregion

        #region Methods
        public override bool IsMatch(object argument)
        {
            Type t = argument as Type;
            return t != null && t == Content.GetType();
        }
        #endregion
    }
}

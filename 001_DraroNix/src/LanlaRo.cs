/*
 * Extends each Windows Forms control with three designer properties, LanguagePhrase,
 * LanguageCategory and LanguageProperty, and uses them to write translated text into those
 * controls. The Get/Set method pairs named after each ProvideProperty attribute read and write a
 * per-control ClientInfo held in m_ClientInfo. A control is stored there only while at least one
 * of its values is non-empty. PerformTranslations walks the stored controls, asks Language.Phrase
 * for each one's category and phrase, and assigns the result by reflection to the named property.
 * A language file must be loaded into Language before PerformTranslations runs, because Phrase
 * reads the loaded definitions.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace DraroNix
{
    #region class LanlaRo
    [ToolboxBitmap(typeof(LanlaRo), "FocusStatus_tool.bmp")]
    [ProvideProperty("LanguagePhrase", typeof(Control))]
    [ProvideProperty("LanguageCategory", typeof(Control))]
    [ProvideProperty("LanguageProperty", typeof(Control))]
    public class LanlaRo : System.ComponentModel.Component, System.ComponentModel.IExtenderProvider
    {
      /// <summary>
      /// Maps each Control to its ClientInfo; a control whose three values are all empty has no
      /// entry.
      /// </summary>
      private Hashtable m_ClientInfo = new Hashtable();

      public LanlaRo()
      {
      }

      public bool CanExtend(Object extendee)
      {
        if (extendee is Control && !(extendee is LanlaRo))
          return true;
        else 
          return false;
      }

      /// <summary>
      /// For a control that is not stored yet, this returns a fresh ClientInfo without storing it,
      /// so reading a property never adds an entry.
      /// </summary>
      private ClientInfo GetClientInfo(Control client_control)
      {
        if (m_ClientInfo.Contains(client_control))
          return (ClientInfo)m_ClientInfo[client_control];
        else
          return new ClientInfo(client_control);
      }

      /// <summary>
      /// Example: setting the phrase Save on a button makes its info non-default, so the button is
      /// added. Clearing phrase, category and property back to empty later removes it. A stored
      /// info is changed in place, so it needs no re-adding.
      /// </summary>
      private void AddOrRemoveIfNecessary(Control client_control, ClientInfo client_info)
      {
        if (client_info.IsDefault())
        {
          // if we're setting to default values, remove the control if it's there
          if (m_ClientInfo.Contains(client_control))
            m_ClientInfo.Remove(client_control);
        }
        else
        {
          // we know we'll be changing something, so add the control if its not there
          if (!m_ClientInfo.Contains(client_control))
            m_ClientInfo.Add(client_control, client_info);
        }
      }

      [DefaultValue("")]
      [Category("Language")]
      public string GetLanguagePhrase(Control client_control)
      {
        return GetClientInfo(client_control).LanguagePhrase;
      }

      [Category("Language")]
      [DefaultValue("")]
      public void SetLanguagePhrase(Control client_control, string phrase)
      {
        ClientInfo client_info = GetClientInfo(client_control);
        client_info.LanguagePhrase = phrase;
        AddOrRemoveIfNecessary(client_control, client_info);
      }

      [DefaultValue("")]
      [Category("Language")]
      public string GetLanguageCategory(Control client_control)
      {
        return GetClientInfo(client_control).LanguageCategory;
      }

      [DefaultValue("")]
      [Category("Language")]
      public void SetLanguageCategory(Control client_control, string category)
      {
        ClientInfo client_info = GetClientInfo(client_control);
        client_info.LanguageCategory = category;
        AddOrRemoveIfNecessary(client_control, client_info);
      }

      [DefaultValue("")]
      [Category("Language")]
      public string GetLanguageProperty(Control client_control)
      {
          return GetClientInfo(client_control).LanguageProperty;
      }

      [DefaultValue("")]
      [Category("Language")]
      public void SetLanguageProperty(Control client_control, string prop)
      {
          ClientInfo client_info = GetClientInfo(client_control);
          client_info.LanguageProperty = prop;
          AddOrRemoveIfNecessary(client_control, client_info);
      }


      public void PerformTranslations()
      {
          ClientInfo client_info;

          foreach (Control client_control in m_ClientInfo.Keys)
          {
              client_info = (ClientInfo)m_ClientInfo[client_control];

              // Controls that have a category or property but no phrase are skipped. If the
              // category, phrase or language is missing, Language.Phrase returns a LANGUAGERROR
              // message, and that message is what gets written to the control.
              if (!string.IsNullOrEmpty(client_info.LanguagePhrase))
              {
                  SetProperty(client_control, client_info.LanguageProperty, Language.Phrase(client_info.LanguageCategory, client_info.LanguagePhrase));
              }
          }
      }


      private bool SetProperty(object obj, string propertyName, object val)
      {
          // An empty LanguageProperty means the control's Text property.
          if (string.IsNullOrEmpty(propertyName))
          {
              propertyName = "Text";
          }

          try
          {
              // Get the type of the object.
              Type type = obj.GetType();

              // Set the value of the property.
              PropertyInfo pi = type.GetProperty(propertyName);


              if (pi == null)
              {
                  return false;  // property not found.
              }

              // Converts the translated string to the property's type. A failed conversion, a
              // read-only property or an ambiguous property name throws, and the catch then
              // returns false.
              val = Convert.ChangeType(val, pi.PropertyType);
              pi.SetValue(obj, val, null);

              return true;
          }
          catch
          {
              return false;
          }  

      }

      private class ClientInfo
      {
        public Control  ClientControl;
        public string   LanguagePhrase = "";
        public string   LanguageCategory = "";
        public string   LanguageProperty = "";

        public ClientInfo(Control client_control)
        {
          this.ClientControl = client_control;
        }

        public bool IsDefault()
        {
          if (string.IsNullOrEmpty(LanguagePhrase) 
              && string.IsNullOrEmpty(LanguageCategory)
              && string.IsNullOrEmpty(LanguageProperty))
            return true;

          return false;
        }
      }
    }
    #endregion

}

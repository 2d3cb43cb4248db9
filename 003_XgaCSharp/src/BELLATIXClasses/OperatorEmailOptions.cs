/*
 * Holds an operator's e-mail setting for XML serialization; the default constructor stores an
 * empty address, which UsesEmail reports as off.
 */
using System;
using System.Xml.Serialization;

namespace XgaCSharp.BELLATIXClasses
{
    public class OperatorEmailOptions
    {
        public OperatorEmailOptions()
        {
            Address = "";
        }

        public OperatorEmailOptions(String EmailAddress)
        {
            Address = EmailAddress;
        }

        //Emails are comma seperated (or blank)
        public String Address { get; set; }

        [XmlIgnore]
        public Boolean UsesEmail
        {
            // Null and empty both count as no e-mail.
            get { return Address != null && Address.Length > 0; }
        }
    }
}

using System;

namespace XgaCSharp.BELLATIXClasses
{
    /// <summary>
    /// Object representation of the Equipment located in the Equipment Database Table. 
    /// </summary>
    public class Equipment
    {
        /// <summary>
        /// Database index.
        /// </summary>
        private int _id = 0; 
        /// <summary>
        /// This equipment objects equipment type reference
        /// </summary>
        private int _type = 0;

        private string _name = "F1";

        private bool _active = true; 

        /// <summary>
        /// Default Constructor
        /// </summary>
        public Equipment()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Name">Equipment name</param>
        public Equipment(string Name)
        {
            this.Name = Name;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Name">Equipment name</param>
        /// <param name="Type">Equipment Type id reference</param>
        public Equipment(string Name, int Type)
        {
            this.Name = Name;
            this.Type = Type;
        }

        #region Properties


        /// <summary>
        /// Name of the Equipment
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Equipment type reference
        /// </summary>
        public int Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// Unique Identifier
        /// </summary>
        public int ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        /// <summary>
        /// If this object has been deleted from the Database
        /// </summary>
        public bool Active
        {
            get
            {
                return _active;
            }
            set
            {
                _active = value;
            }
        } 
        #endregion Properties
    }
}

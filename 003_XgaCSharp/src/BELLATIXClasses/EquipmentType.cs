using System;

namespace XgaCSharp.BELLATIXClasses
{
    /// <summary>
    /// Object representation of the Equipment Type located in the EquipmentType Table
    /// </summary>
    public class EquipmentType
    {
        #region Fields

        private int _id = 0; 

        private string _description = "Furnace";

        private bool _active = true;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Default Constructor, Furnace type, Active=true,ID = 0 
        /// </summary>
        public EquipmentType()
        {
        }

        /// <summary>
        /// Constructor with a description, Active=true,ID = 0 
        /// </summary>
        /// <param name="Description">Text description of the Equipment Type</param>
        public EquipmentType(string Description)
        {
            this.Description = Description;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Text description of the Equipment Type
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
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
        /// If this object has been deleted from the DB.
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

        public override string ToString()
        {

            return this.Description;
        }

        #endregion Properties
    }
}

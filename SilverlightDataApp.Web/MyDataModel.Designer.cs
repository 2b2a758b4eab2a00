#pragma warning disable 1591

using System;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace SilverlightDataApp.Web
{
    #region Contexts
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public class PeopleDBEntities : ObjectContext
    {
        #region Constructors
    
        /// <summary>
        /// Initializes a new PeopleDBEntities object using the connection string found in the 'PeopleDBEntities' section of the application configuration file.
        /// </summary>
        public PeopleDBEntities() : base("name=PeopleDBEntities", "PeopleDBEntities")
        {
        }
    
        /// <summary>
        /// Initialize a new PeopleDBEntities object.
        /// </summary>
        public PeopleDBEntities(string connectionString) : base(connectionString, "PeopleDBEntities")
        {
        }
    
        /// <summary>
        /// Initialize a new PeopleDBEntities object.
        /// </summary>
        public PeopleDBEntities(EntityConnection connection) : base(connection, "PeopleDBEntities")
        {
        }
        #endregion
    
        #region ObjectSet Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<RegTable> RegTable
        {
            get
            {
                if ((_RegTable == null))
                {
                    _RegTable = base.CreateQuery<RegTable>("[RegTable]");
                }
                return _RegTable;
            }
        }
        private ObjectQuery<RegTable> _RegTable;

        #endregion

    	#region AddTo Methods
    
        /// <summary>
        /// Adds a new object to the RegTable EntitySet.
        /// </summary>
        public void AddToRegTable(RegTable regTable)
        {
            base.AddObject("RegTable", regTable);
        }

        #endregion

    }

    #endregion

    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="PeopleDBModel", Name="RegTable")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class RegTable : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new RegTable object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        /// <param name="eesnimi">Initial value of the eesnimi property.</param>
        /// <param name="perenimi">Initial value of the perenimi property.</param>
        /// <param name="vanus">Initial value of the vanus property.</param>
        /// <param name="eriala">Initial value of the eriala property.</param>
        /// <param name="kursus">Initial value of the kursus property.</param>
        public static RegTable CreateRegTable(global::System.Int32 id, global::System.String eesnimi, global::System.String perenimi, global::System.Int32 vanus, global::System.String eriala, global::System.Int32 kursus)
        {
            RegTable regTable = new RegTable();
            regTable.id = id;
            regTable.eesnimi = eesnimi;
            regTable.perenimi = perenimi;
            regTable.vanus = vanus;
            regTable.eriala = eriala;
            regTable.kursus = kursus;
            return regTable;
        }

        #endregion

        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 id
        {
            get
            {
                return _id;
            }
            set
            {
                ReportPropertyChanging("id");
                _id = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("id");
            }
        }
        private global::System.Int32 _id;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String eesnimi
        {
            get
            {
                return _eesnimi;
            }
            set
            {
                ReportPropertyChanging("eesnimi");
                _eesnimi = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("eesnimi");
            }
        }
        private global::System.String _eesnimi;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String perenimi
        {
            get
            {
                return _perenimi;
            }
            set
            {
                ReportPropertyChanging("perenimi");
                _perenimi = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("perenimi");
            }
        }
        private global::System.String _perenimi;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 vanus
        {
            get
            {
                return _vanus;
            }
            set
            {
                ReportPropertyChanging("vanus");
                _vanus = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("vanus");
            }
        }
        private global::System.Int32 _vanus;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String eriala
        {
            get
            {
                return _eriala;
            }
            set
            {
                ReportPropertyChanging("eriala");
                _eriala = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("eriala");
            }
        }
        private global::System.String _eriala;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 kursus
        {
            get
            {
                return _kursus;
            }
            set
            {
                ReportPropertyChanging("kursus");
                _kursus = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("kursus");
            }
        }
        private global::System.Int32 _kursus;
        #endregion
    
    
    }

    #endregion

    
}

#pragma warning restore 1591

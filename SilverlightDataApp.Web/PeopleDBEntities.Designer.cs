using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.EntityClient;
using System.Data.Metadata.Edm;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmSchemaAttribute()]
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
        public PeopleDBEntities() : 
                base("name=PeopleDBEntities", "PeopleDBEntities")
        {
        }

        /// <summary>
        /// Initialize a new PeopleDBEntities object.
        /// </summary>
        public PeopleDBEntities(string connectionString) : 
                base(connectionString, "PeopleDBEntities")
        {
        }

        /// <summary>
        /// Initialize a new PeopleDBEntities object.
        /// </summary>
        public PeopleDBEntities(EntityConnection connection) : 
                base(connection, "PeopleDBEntities")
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
                if ((this._RegTable == null))
                {
                    this._RegTable = base.CreateQuery<RegTable>("[RegTable]");
                }
                return this._RegTable;
            }
        }
        private ObjectQuery<RegTable> _RegTable;

        #endregion

        #region AddTo Methods
    
        /// <summary>
        /// Method for adding a new object to the RegTable EntitySet.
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
    [MetadataType(typeof(RegTable.RegTableMetadata))]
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
                this.ReportPropertyChanging("id");
                this._id = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("id");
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
                this.ReportPropertyChanging("eesnimi");
                this._eesnimi = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("eesnimi");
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
                this.ReportPropertyChanging("perenimi");
                this._perenimi = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("perenimi");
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
                this.ReportPropertyChanging("vanus");
                this._vanus = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("vanus");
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
                this.ReportPropertyChanging("eriala");
                this._eriala = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("eriala");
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
                this.ReportPropertyChanging("kursus");
                this._kursus = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("kursus");
            }
        }
        private global::System.Int32 _kursus;

        #endregion

        internal sealed class RegTableMetadata
        {
            private RegTableMetadata()
            {
            }
    
            /// <summary>
            /// No documentation is available.
            /// </summary>
            [global::System.ComponentModel.Bindable(false)]
            public global::System.Int32 id;
    
            /// <summary>
            /// No documentation is available.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Required(ErrorMessage="Palun sisesta eesnimi")]
            public global::System.String eesnimi;
    
            /// <summary>
            /// No documentation is available.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Required(ErrorMessage="Palun sisesta perekonnanimi")]
            public global::System.String perenimi;
    
            /// <summary>
            /// No documentation is available.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Range(18, 99, ErrorMessage="Vanus peab olema 18 ja 99 vahel")]
            [global::System.ComponentModel.DataAnnotations.Required(ErrorMessage="Palun sisesta vanus")]
            public global::System.Int32 vanus;
    
            /// <summary>
            /// No documentation is available.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Required(ErrorMessage="Palun sisesta oma eriala")]
            public global::System.String eriala;
    
            /// <summary>
            /// No documentation is available.
            /// </summary>
            [global::System.ComponentModel.DataAnnotations.Range(1, 5, ErrorMessage="Kursus peab olema 1 ja 5 vahel")]
            [global::System.ComponentModel.DataAnnotations.Required(ErrorMessage="Palun sisesta vaartus")]
            public global::System.Int32 kursus;
    
            public global::System.Data.EntityState EntityState;
        }
    }

    #endregion

    
}

// Stand-in for an Entity Framework 4 provider for PostgreSQL: SQL for the command trees MyDomainService produces, run by Npgsql.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Common.CommandTrees;
using System.Data.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using Npgsql;

namespace PostgreSqlEntityProvider
{
    public sealed class ProviderFactory : DbProviderFactory, IServiceProvider
    {
        public static readonly ProviderFactory Instance = new ProviderFactory();

        private static readonly ProviderServices Services = new ProviderServices();

        static ProviderFactory()
        {
            // Mono's System.Data.Entity lacks EF's XSD resources; permissive schemas stand in for them.
            AppDomain.CurrentDomain.ResourceResolve += (sender, args) => args.Name.StartsWith("System.Data.Resources.") ? new SchemaAssembly() : null;
        }

        public override DbConnection CreateConnection()
        {
            return new NpgsqlConnection();
        }

        public override DbCommand CreateCommand()
        {
            return new NpgsqlCommand();
        }

        public override DbParameter CreateParameter()
        {
            return new NpgsqlParameter();
        }

        public object GetService(Type serviceType)
        {
            return serviceType == typeof(DbProviderServices) ? Services : null;
        }
    }

    internal sealed class SchemaAssembly : Assembly
    {
        public override Stream GetManifestResourceStream(string name)
        {
            string schema = "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema' targetNamespace='http://schemas.microsoft.com/ado/2006/04/edm/providermanifest'>"
                + "<xs:element name='ProviderManifest'><xs:complexType><xs:sequence><xs:any processContents='skip' maxOccurs='unbounded'/></xs:sequence>"
                + "<xs:anyAttribute processContents='skip'/></xs:complexType></xs:element></xs:schema>";
            return new MemoryStream(Encoding.UTF8.GetBytes(name.Contains("ProviderManifest") ? schema : "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'/>"));
        }
    }

    internal sealed class ProviderServices : DbProviderServices
    {
        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new NpgsqlCommand();
            command.CommandText = new SqlGenerator(command).Generate(commandTree);
            return this.CreateCommandDefinition(command);
        }

        /// <summary>
        /// The token is fixed whatever the connection, where a provider normally derives it from
        /// the server it connects to.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "15";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new ProviderManifest();
        }
    }

    internal sealed class ProviderManifest : DbXmlEnabledProviderManifest
    {
        /// <summary>
        /// The manifest lists only int4 and text, so only Int32 and String columns map; a full
        /// PostgreSQL provider describes many more store types.
        /// </summary>
        private const string Types = "<ProviderManifest Namespace='PostgreSql' xmlns='http://schemas.microsoft.com/ado/2006/04/edm/providermanifest'><Types>"
            + "<Type Name='int4' PrimitiveTypeKind='Int32'/><Type Name='text' PrimitiveTypeKind='String'><FacetDescriptions>"
            + "<MaxLength Minimum='1' Maximum='1073741823' DefaultValue='1073741823' Constant='false'/><Unicode DefaultValue='true' Constant='true'/>"
            + "<FixedLength DefaultValue='false' Constant='true'/></FacetDescriptions></Type></Types></ProviderManifest>";

        public ProviderManifest()
            : base(XmlReader.Create(new StringReader(Types)))
        {
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            PrimitiveType type = PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind);
            return type.PrimitiveTypeKind == PrimitiveTypeKind.String ? TypeUsage.CreateStringTypeUsage(type, true, false) : TypeUsage.CreateDefaultTypeUsage(type);
        }

        /// <summary>
        /// Mapping model types back to store types always throws here, where a full provider
        /// returns the matching store type.
        /// </summary>
        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Store schema information is not provided, where a full provider returns its schema
        /// definition and mapping readers.
        /// </summary>
        protected override XmlReader GetDbInformation(string informationType)
        {
            throw new NotSupportedException(informationType);
        }
    }

    internal sealed class SqlGenerator
    {
        private readonly DbCommand command;

        public SqlGenerator(DbCommand command)
        {
            this.command = command;
        }

        public string Generate(DbCommandTree tree)
        {
            var query = tree as DbQueryCommandTree;
            var insert = tree as DbInsertCommandTree;
            var update = tree as DbUpdateCommandTree;
            var delete = tree as DbDeleteCommandTree;
            if (query != null)
            {
                return this.Sql(query.Query);
            }
            if (insert != null)
            {
                return "INSERT INTO " + Table(insert.Target) + " (" + this.List(insert.SetClauses, c => this.Sql(c.Property)) + ") VALUES ("
                    + this.List(insert.SetClauses, c => this.Sql(c.Value)) + ")" + (insert.Returning == null ? "" : " RETURNING " + this.Sql(insert.Returning));
            }
            if (update != null)
            {
                return "UPDATE " + Table(update.Target) + " SET " + this.List(update.SetClauses, c => this.Sql(c.Property) + " = " + this.Sql(c.Value))
                    + " WHERE " + this.Sql(update.Predicate);
            }
            return "DELETE FROM " + Table(delete.Target) + " WHERE " + this.Sql(delete.Predicate);
        }

        private string List(IList<DbModificationClause> clauses, Func<DbSetClause, string> sql)
        {
            return string.Join(", ", clauses.Cast<DbSetClause>().Select(sql));
        }

        /// <summary>
        /// Only projections, row constructors, property references, equality tests and constants
        /// become SQL; any other expression, such as a filter or join, throws, unlike a full
        /// provider.
        /// </summary>
        private string Sql(DbExpression expression)
        {
            switch (expression.ExpressionKind)
            {
                case DbExpressionKind.Project:
                    var project = (DbProjectExpression)expression;
                    return "SELECT " + this.Sql(project.Projection) + " FROM " + Table(project.Input);
                case DbExpressionKind.NewInstance:
                    var columns = ((RowType)expression.ResultType.EdmType).Properties;
                    return string.Join(", ", ((DbNewInstanceExpression)expression).Arguments.Select((a, i) => this.Sql(a) + " AS " + Quote(columns[i].Name)));
                case DbExpressionKind.Property:
                    return Quote(((DbPropertyExpression)expression).Property.Name);
                case DbExpressionKind.Equals:
                    var comparison = (DbComparisonExpression)expression;
                    return "(" + this.Sql(comparison.Left) + " = " + this.Sql(comparison.Right) + ")";
                case DbExpressionKind.Constant:
                    DbParameter parameter = this.command.CreateParameter();
                    parameter.ParameterName = "p" + this.command.Parameters.Count;
                    parameter.Value = ((DbConstantExpression)expression).Value;
                    this.command.Parameters.Add(parameter);
                    return "@" + parameter.ParameterName;
                default:
                    throw new NotSupportedException(expression.ExpressionKind.ToString());
            }
        }

        private static string Table(DbExpressionBinding binding)
        {
            return Quote(((DbScanExpression)binding.Expression).Target.Name);
        }

        private static string Quote(string name)
        {
            return "\"" + name + "\"";
        }
    }
}

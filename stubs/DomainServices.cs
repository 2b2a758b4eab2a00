// Stand-in for the server part of WCF RIA Services (2009 preview): only the members that MyDomainService and DataServiceHandler use.
using System;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Data.Metadata.Edm;
using System.Linq;

namespace System.Web.Ria
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class EnableClientAccessAttribute : Attribute
    {
    }
}

namespace System.Web.DomainServices
{
    /// <summary>
    /// Unlike the RIA Services class, which takes a change set through its own Submit method, this
    /// one only assigns keys and saves, and the handler calls the operation methods and validation
    /// itself.
    /// </summary>
    public abstract class DomainService : IDisposable
    {
        protected internal abstract void GiveEntityKey(object entity);

        protected internal abstract void PersistChangeSet();

        public abstract void Dispose();
    }
}

namespace System.Web.DomainServices.LinqToEntities
{
    public abstract class LinqToEntitiesDomainService<TContext> : DomainService where TContext : ObjectContext, new()
    {
        private TContext context;

        protected TContext Context
        {
            get { return this.context ?? (this.context = new TContext()); }
        }

        protected internal override void GiveEntityKey(object entity)
        {
            ((IEntityWithKey)entity).EntityKey = this.Context.CreateEntityKey(this.Context.EntitySetName(entity.GetType()), entity);
        }

        protected internal override void PersistChangeSet()
        {
            this.Context.SaveChanges();
        }

        public override void Dispose()
        {
            if (this.context != null)
            {
                this.context.Dispose();
            }
        }
    }

    public static class ObjectContextExtensions
    {
        public static void AttachAsModified<T>(this ObjectContext context, T current, T original) where T : class
        {
            string entitySetName = context.EntitySetName(typeof(T));
            context.AttachTo(entitySetName, original);
            context.ApplyCurrentValues(entitySetName, current);
        }

        internal static string EntitySetName(this ObjectContext context, Type type)
        {
            return context.MetadataWorkspace.GetEntityContainer(context.DefaultContainerName, DataSpace.CSpace).BaseEntitySets.First(s => s.ElementType.Name == type.Name).Name;
        }
    }
}

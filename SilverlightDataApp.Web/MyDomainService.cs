/*
 * Exposes the RegTable set of a PeopleDBEntities context to clients for querying, inserting,
 * updating and deleting rows. Each change method only stages its change on Context, and none calls
 * SaveChanges itself.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web;
using System.Web.DomainServices;
using System.Web.Ria;
using System.Web.UI;
using System.Web.DomainServices.LinqToEntities;
using System.Data;

namespace SilverlightDataApp.Web
{
    // Implements application logic using the PeopleDBEntities context.
    [EnableClientAccess()]
    public class MyDomainService : LinqToEntitiesDomainService<PeopleDBEntities>
    {

        public IQueryable<RegTable> GetRegTable()
        {
            return this.Context.RegTable;
        }

        public void InsertRegTable(RegTable regTable)
        {
            this.Context.AddToRegTable(regTable);
        }

        public void UpdateRegTable(RegTable currentRegTable, RegTable originalRegTable)
        {
            // Attaches the current entity as modified, with the original copy supplying the values
            // to compare against.
            this.Context.AttachAsModified(currentRegTable, originalRegTable);
        }

        public void DeleteRegTable(RegTable regTable)
        {
            // A detached entity is attached first, because DeleteObject acts only on entities the
            // context tracks.
            if ((regTable.EntityState == EntityState.Detached))
            {
                this.Context.Attach(regTable);
            }
            this.Context.DeleteObject(regTable);
        }
    }
}

/*
 * Builds summaries of the open work orders between one organization and each of its partners, for
 * either side of the customer–contractor relation. Each static query opens its own data context
 * and loads the open orders and the related organizations into memory. It then wraps each
 * organization in an OrganizationShort whose countMe and totalSum are added up by CalcTotal. The
 * list is sorted through OrganizationShortComparer by a property named at run time, and can then
 * be reversed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANVOVEX.Dal;

namespace LANVOVEX.Bll
{
  public class OrganizationShort
  {
    /// <summary>
    /// The wrapped row, which every read-only property below reads from; the constructor creates a
    /// blank one, and the query methods replace it with a loaded row.
    /// </summary>
    private TableOrganization m_tableOrganization;

    public OrganizationShort()
    {
      totalSum = 0;
      countMe = 0;
      m_tableOrganization = new TableOrganization();
    }

    /// <summary>
    /// Number of matched open work orders, including those with no quantity.
    /// </summary>
    public int countMe { get; set; }
    public float totalSum { get; set; }

    #region ' Properties '
    /// <summary>
    /// Gets the identifier.
    /// </summary>
    /// <value>The identifier.</value>
    public int OrganizationId
    {
      get { return this.m_tableOrganization.OrganizationId; }
    }
    #endregion


    public string ContactPersonEmail
    {
      get { return this.m_tableOrganization.ContactPersonEmail; }
    }

    public string OrganizationEmail
    {
      get { return this.m_tableOrganization.ContactPersonEmail; }
    }
    public string OrganizationName
    {
      get { return this.m_tableOrganization.OrganizationName; }
    }
    public string ContactPerson
    {
      get { return this.m_tableOrganization.ContactPerson; }
    }

    public string WebSite
    {
      get { return this.m_tableOrganization.WebSite; }
    }

    /// <summary>
    /// Every matching order raises countMe by one, but only a non-null Quantity is added to
    /// totalSum; orders with quantities 2, null and 5 give countMe 3 and totalSum 7.
    /// </summary>
    private static void CalcTotal(OrganizationShort og, TableWorkOrder n)
    {
      og.countMe += 1;
      if (n.Quantity != null)
        og.totalSum += (float)n.Quantity;
    }

    public static List<OrganizationShort> GetOrganizationShortByClientId(int clientId, string p_sortExpression, string p_sortDirection)
    {
      lqCyberioDataContext dataContext = new lqCyberioDataContext(g.AppConnectionString);
      try
      {
        List<OrganizationShort> retVal = new List<OrganizationShort>();
        // Open means the order has no actual delivery date yet; ToList runs the query now, so the
        // rows can still be used after the context is disposed in finally.
        List<TableWorkOrder> openWorkOrders = dataContext.TableWorkOrders.Where(p =>
          p.CustomerId == clientId &&
          p.ActualDelivaryDate == null).ToList();

        // The organization is joined on ContractorId, so this lists the client's contractors;
        // ToList again loads them before disposal.
        var relatedOrgs = from p in dataContext.TableOrganizationRelations
                  join q in dataContext.TableOrganizations on p.ContractorId equals q.OrganizationId select new { p, q };
        var orglist = (from rs in relatedOrgs where rs.p.CustomerId == clientId select rs.q).ToList<TableOrganization>();

        foreach (TableOrganization org in orglist)
        {
          OrganizationShort shortOrg = new OrganizationShort();
          shortOrg.m_tableOrganization = org;
          // Each organization scans the whole open-order list; one with no matching orders keeps
          // countMe 0 and totalSum 0.
          foreach (TableWorkOrder wo in openWorkOrders)
          {
            if (org.OrganizationId == wo.ContractorId)
              OrganizationShort.CalcTotal(shortOrg, wo);
          }
          retVal.Add(shortOrg);
        }
        SortOrganizationShort(p_sortExpression, p_sortDirection, retVal);
        return retVal;
      }
      finally
      {
        dataContext.Dispose();
      }
    }

    /// <summary>
    /// Sorts ascending only when an expression is given, and that expression must name a public
    /// property of OrganizationShort, such as totalSum, or the comparer throws.
    /// </summary>
    private static void SortOrganizationShort(string p_sortExpression, string p_sortDirection, List<OrganizationShort> retval)
    {
      if (p_sortExpression != null && p_sortExpression != string.Empty)
        retval.Sort(new OrganizationShortComparer(p_sortExpression));

      // Only the exact, case-sensitive value "Desc" reverses the list, and it does so even without
      // a sort, which then just flips the query order.
      if (p_sortDirection != null)
        if (p_sortDirection == "Desc")
          retval.Reverse();
    }


    public static List<OrganizationShort> GetOrganizationShortByContractorId(int contractorId, string p_sortExpression, string p_sortDirection)
    {
      lqCyberioDataContext dataContext = new lqCyberioDataContext(g.AppConnectionString);
      try
      {
        List<OrganizationShort> retVal = new List<OrganizationShort>();
        List<TableWorkOrder> openWorkOrders = dataContext.TableWorkOrders.Where(p =>
          p.ContractorId == contractorId &&
          p.ActualDelivaryDate == null).ToList();

        // Same as the client query with the roles swapped: the join is on CustomerId, so a
        // contractor sees its customers, and orders are matched on CustomerId.
        var relatedOrgs = from p in dataContext.TableOrganizationRelations
                  join q in dataContext.TableOrganizations on p.CustomerId equals q.OrganizationId select new { p, q };
        var orglist = (from rs in relatedOrgs where rs.p.ContractorId == contractorId select rs.q).ToList<TableOrganization>();

        foreach (TableOrganization org in orglist)
        {
          OrganizationShort shortOrg = new OrganizationShort();
          shortOrg.m_tableOrganization = org;
          foreach (TableWorkOrder wo in openWorkOrders)
          {
            if (org.OrganizationId == wo.CustomerId)
              OrganizationShort.CalcTotal(shortOrg, wo);
          }
          retVal.Add(shortOrg);
        }
        SortOrganizationShort(p_sortExpression, p_sortDirection, retVal);
        return retVal;
      }
      finally
      {
        dataContext.Dispose();
      }
    }

  }


  internal class OrganizationShortComparer : IComparer<OrganizationShort>
  {
    private string PropertyName = "";
    public OrganizationShortComparer(string prop_name)
    {
      PropertyName = prop_name;
    }

    /// <summary>
    /// The property is looked up by name on each comparison.
    /// </summary>
    public int Compare(OrganizationShort x, OrganizationShort y)
    {
      Type t = x.GetType();
      System.Reflection.PropertyInfo pi = t.GetProperty(PropertyName);
      if (pi != null)
      {
        // Invariant-culture comparison of the two boxed values, which must be of comparable types;
        // a null value sorts before a non-null one.
        return System.Collections.Comparer.DefaultInvariant.Compare(pi.GetValue(x, null), pi.GetValue(y, null));
      }
      else
      {
        throw new Exception(PropertyName + " is not a valid property to sort on.  It doesn't exist in the Class.");
      }
    }
  }
}

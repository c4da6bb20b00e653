/*
 * One object holds both filter and paging inputs for open service orders (rowCount, pageStart,
 * sort field and direction, date range, languages) and the totalRecords count with the
 * ServiceOrders list; GetOpenServiceOrdersRequest wraps it under one property.
 */
using System;
using System.Collections.Generic;

namespace eService.Model.Service
{
    public class ESTOpenServiceOrders
    {
        public string UnitNumber { get; set; }

        public string businessPartner { get; set; }

        public int rowCount { get; set; }

        public int pageStart { get; set; }

        public string sortBy { get; set; }

        public string sortDirection { get; set; }

        public string status { get; set; }

        public string orderNo { get; set; }

        /// <summary>
        /// These dates are nullable, so an absent orderDate, fromDate or toDate stays null rather
        /// than DateTime.MinValue.
        /// </summary>
        public DateTime? orderDate { get; set; }

        public string bpname { get; set; }

        public DateTime? fromDate { get; set; }

        public DateTime? toDate { get; set; }

        public int totalRecords { get; set; }

        public List<ServiceOrder> ServiceOrders { get; set; }

        public string sysLanguage { get; set; }

        public string dataLanguage { get; set; }
    }

    public class GetOpenServiceOrdersRequest
    {
        public ESTOpenServiceOrders ESTOpenServiceOrders { get; set; }
    }
}

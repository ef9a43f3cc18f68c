/*
 * Data classes for sales, invoices, shipments, payments, purchases and returns. Sales and returns
 * carry their lines as SaleItem, purchases carry theirs as TransMutasi stock movements, and
 * ResultValue reports a write's outcome. Money is decimal, dates are text or second counts, and no
 * class validates its values.
 */
using System.Collections.Generic;

namespace ERPService.Entity
{
    /// <summary>
    /// A sale with its invoice, as the lists and prints show it; ItemList holds the lines of a
    /// new sale.
    /// </summary>
    public class SaleMaster
    {
        public long SaleId { get; set; }
        /// <summary>
        /// A sale carries its invoice's id alongside its own.
        /// </summary>
        public long InvoiceId { get; set; }
        public string SaleCode { get; set; }
        /// <summary>yyyy-MM-dd for a new sale.</summary>
        public string SaleDate { get; set; }
        public int CustomerId { get; set; }
        /// <summary>
        /// The name is stored beside the id and is not looked up here.
        /// </summary>
        public string CustomerName { get; set; }
        public string CustomerAddress { get; set; }
        public string CustomerUP { get; set; }
        public int SalesmanId { get; set; }
        public string SalesmanName { get; set; }
        /// <summary>
        /// DueDate and DueDays are both stored; nothing here derives one from the other.
        /// </summary>
        public string DueDate { get; set; }
        public int DueDays { get; set; }
        public decimal TotalPrice { get; set; }
        /// <summary>
        /// TotalPrice and Discount are separate, so any net amount is computed outside this class.
        /// </summary>
        public decimal Discount { get; set; }
        public int CreateBy { get; set; }
        /// <summary>
        /// No constructor creates the list, so it is null until assigned.
        /// </summary>
        public List<SaleItem> ItemList { get; set; }
    }

    public class SaleItem
    {
        public int ProductId { get; set; }
        public int Qty { get; set; }
        public decimal UnitPrice { get; set; }
    }

    public class Customer
    {
        public int CustomerId { get; set; }
        public string Name { get; set; }
        public string PersonName { get; set; }
        public string Address { get; set; }
    }

    /// <summary>
    /// An invoice with its amounts; the dates as seconds since 1970-01-01 (SaleDateTs,
    /// DueDateTs) and DueDate as text.
    /// </summary>
    public class Invoice
    {
        public long InvoiceId { get; set; }
        public long SaleId { get; set; }
        public string SaleCode { get; set; }
        public string DueDate { get; set; }
        public long SaleDateTs { get; set; }
        public long DueDateTs { get; set; }
        public decimal TotalPrice { get; set; }
        public decimal Discount { get; set; }
        public decimal TotalRetur { get; set; }
        public decimal ChargeAmount { get; set; }
        public decimal PaidAmount { get; set; }
        /// <summary>
        /// Each amount is stored as given; InvoiceBalance is not computed from the others here.
        /// </summary>
        public decimal InvoiceBalance { get; set; }
        public string Remarks { get; set; }
        public int CreateBy { get; set; }
        /// <summary>
        /// Unlike EmpPerson, no constructor creates this nested object, so it stays null until set.
        /// </summary>
        public Customer custData { get; set; }
    }

    public class Shipment
    {
        /// <summary>
        /// A shipment is keyed by its sale, not by an invoice. Its date text uses a different order
        /// than the yyyy-MM-dd dates of sales and payments.
        /// </summary>
        public long SaleId { get; set; }
        /// <summary>dd/MM/yyyy.</summary>
        public string ShipmentDate { get; set; }
        public string VehicleDesc { get; set; }
        public string VehicleNopol { get; set; }
        public string DriverName { get; set; }
        public string DriverContactNo { get; set; }
        public int CreateBy { get; set; }
    }

    public class InvoicePrintLog
    {
        public long InvoiceId { get; set; }
        public int PrintBy { get; set; }
        public string Remarks { get; set; }
    }

    public class Payment
    {
        public long PaymentId { get; set; }
        public string PayRefNo { get; set; }
        /// <summary>
        /// A payment names both the invoice and the customer; nothing here checks that they match.
        /// </summary>
        public long InvoiceId { get; set; }
        public int CustomerId { get; set; }
        /// <summary>yyyy-MM-dd.</summary>
        public string PayDate { get; set; }
        public string PayGroup { get; set; }
        public string PayMethodTypeCode { get; set; }
        public decimal Amount { get; set; }
        public string Remarks { get; set; }
        public string NamaPembayar { get; set; }
        public int CreateBy { get; set; }
    }

    /// <summary>
    /// The result of a write: RetMsg "" on success, else the message; RetVal what was written.
    /// </summary>
    public class ResultValue
    {
        public string RetMsg { get; set; }
        /// <summary>
        /// Typed object, so readers must cast it to whatever the write put there.
        /// </summary>
        public object RetVal { get; set; }
    }

    public class PurchaseMaster
    {
        public long PurchaseId { get; set; }
        public string PurchaseNo { get; set; }
        public string PurchaseDate { get; set; }
        /// <summary>
        /// The date is kept both as text and as seconds, and the two are not kept in step here.
        /// </summary>
        public long PurchaseDateTs { get; set; }
        public int SupplierId { get; set; }
        public string SupplierName { get; set; }
        public decimal TotalItemsCost { get; set; }
        /// <summary>
        /// KurirCost is held apart from TotalItemsCost.
        /// </summary>
        public decimal KurirCost { get; set; }
        public int CreateBy { get; set; }
        /// <summary>
        /// Lines are TransMutasi rows, so each carries GudangCode, IOFlag and costs, unlike the
        /// SaleItem lines of sales.
        /// </summary>
        public List<TransMutasi> ItemList { get; set; }
    }

    public class PurchaseItems
    {
        public int ProductId { get; set; }
        public string ProductCode { get; set; }
        public string ProductName { get; set; }
        public decimal LastHppUnitCost { get; set; }
        public decimal UnitCost { get; set; }
        /// <summary>
        /// Qty is decimal here but int in TransMutasi, so a fraction does not survive an explicit
        /// cast into a movement.
        /// </summary>
        public decimal Qty { get; set; }
        public decimal SubTotal { get; set; }
    }

    public class AuditLog
    {
        public string LogTypeCode { get; set; }
        public string ContentLog { get; set; }
    }

    public class SupplierChangePurchase
    {
        public long trx_id { get; set; }
        public int from_supplier_id { get; set; }
        public string from_supplier_name { get; set; }
        public int to_supplier_id { get; set; }
        public string to_supplier_name { get; set; }
        public string reason { get; set; }
    }

    /// <summary>
    /// A return of a sale (JUAL) or a purchase (BELI); TransRefId is the sale or purchase.
    /// ItemList holds the lines of a new return.
    /// </summary>
    public class ReturMaster
    {
        public long ReturId { get; set; }
        public string ReturNo { get; set; }
        public string ReturTypeCode { get; set; }
        public long TransRefId { get; set; }
        public string InvoiceNo { get; set; }
        public string ReturDate { get; set; }
        public string Remarks { get; set; }
        public int CreateBy { get; set; }
        /// <summary>
        /// Returns of either type reuse SaleItem for their lines.
        /// </summary>
        public List<SaleItem> ItemList { get; set; }
    }
}

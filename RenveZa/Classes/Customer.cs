namespace RenveZa.Classes
{
    /// <summary>
    /// The contact and postal details of one CustomerDetails row.
    /// </summary>
    public class Customer
    {
        public string Code { get; set; }

        public string CellPhone { get; set; }

        public string Telephone { get; set; }

        public string Email { get; set; }

        public string PostalAddress1 { get; set; }

        public string PostalAddress2 { get; set; }

        public string PostalAddress3 { get; set; }

        public string PostalAddress4 { get; set; }

        public string PostalAddress5 { get; set; }
    }
}

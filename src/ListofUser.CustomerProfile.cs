namespace POS
{
    public partial class ListofUser
    {
        public ListofUser(CustomerProfile owner) : this() { ownerForm = owner; }

        /// <summary>
        /// Help key, firm and session, for the Customer Profile screen: its key "CI Customer Profile"
        /// opens the "Customer Profile" list, whose pick goes back through ownerForm.PassValue.
        /// </summary>
        public void TXTSPDATA(string help, string fm, string ssn)
        {
            set = help == "CI Customer Profile" ? "Customer Profile" : help;
            firm = fm;
            session = ssn;
        }
    }
}

/*
 * Extends Right with group-inheritance data; a new instance inherits from its group and starts
 * with an inherited value of false.
 */
namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment.Rights
{
    public class UserRight : Right
    {
        public bool InheritFromGroup { get; set; }
        public bool InheritedValue { get; set; }

        public UserRight()
        {
            InheritFromGroup = true;
            InheritedValue = false;
        }
    }
}

/*
 * Declares an internal class whose only member is an empty constructor.
 */
using System.Windows.Forms;

namespace Records.Codes
{
    class Validations
    {
        public Validations()
        {
        }
    }
}

/*
 * Holds one safety error entry, which starts with ID 0 and placeholder text until filled.
 */
namespace DorveRel
{
    public class PSDSafetyError
    {
        public int ID;
        public string Text;
        public string Cat;
        public string Rem;

        public PSDSafetyError()
        {
            ID = 0;
            Text = "Error text not valid";
            Cat = "";
            Rem = "";
        }
    }

}

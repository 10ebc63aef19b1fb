/*
 * Checks whether a string contains any of 17 listed code points.
 */
namespace Zallanex.OFS.OFSC.Services
{
    public class CheckUnicodeChar
    {        
        public CheckUnicodeChar() { }
        /// <summary>
        /// Compares every character of target against the arr table and returns false if any
        /// character matches, otherwise true. An empty string returns true, and a null target
        /// throws NullReferenceException. Once a match sets control, it stays set, so later
        /// characters cannot reset the result.
        /// </summary>
        public bool checkUnicodeCharacter(string target)
        {

            string check = "abcdefghijklmnopqrstuvwxyz1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ _~`!@#$%^&*()-+=\\|[{]};:',<.>/?";
            check.ToCharArray();

            char[] chars= null;
            chars = target.ToCharArray(0, target.Length);
            int temp = chars.GetUpperBound(0);
            int control = 0;
            int[] arr = { 0x1E, 0x1F, 0x200C, 0x200D, 0x200E, 0x219F, 0x202A, 0x202B, 0x202C, 0x202D, 0x202E, 0x206A, 0x206B, 0x206C, 0x206D, 0x206E, 0x206F };
            for (int i = 0; i < (temp + 1); i++)
            {
                //Zero length

                for (int j = 0; j < 17; j++)
                {
                    if (chars[i] == arr[j])
                        control = 1;
                    if (control != 0)
                        break;
                }
            }
            if (control != 0)
                return false;
            return true;
            
        }
    }
}

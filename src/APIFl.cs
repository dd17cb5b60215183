/*
 * Both methods have empty bodies, so calling them does nothing.
 */
using System.Windows.Forms;

namespace CustomExplorer
{
    public class APIFL
    {
      public void StartFind(string RootPath )
      {
      }
      internal static void v(string path)
      {
        }
    }
}

using System.Windows.Forms;

namespace CustomExplorer
{
    public class APIFL
    {
      public void StartFind(string RootPath )
      {
            var P = string.Empty;
      }
      internal static void v(string path)
      {
        }
    }
}

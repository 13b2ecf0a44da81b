/*
 * Holds four strings fixed at construction and exposes them through getters, with Get joining them
 * in field order, separated by " - ", for display.
 */
namespace A0
{
  public class InfinitiveMatch
  {
    private string _verbe;
    private string _forme;
    private string _temps;
    private string _pers;

    public InfinitiveMatch(string v, string c, string t, string p) 
    {
      _verbe = v;
      _forme = c;
      _temps = t;
      _pers = p;
    }

    public string GetVerbe() 
    {
      return _verbe;
    }
    public string GetForme() 
    {
      return _forme;
    }
    public string GetTemps() 
    {
      return _temps;
    }
    public string GetPers() 
    {
      return _pers;
    }

    // pour la présentation
    public string Get()
    {
      // A null field adds nothing to the text, which leaves two separators side by side.
      return (GetVerbe() + " - " +
        GetForme() + " - " +
        GetTemps() + " - " +
        GetPers());
    }
  }
}

/*
 * Holds a response-condition argument type together with a name, both as public fields set by the
 * constructor.
 */
using Comfort.Properties;

namespace Comfort
{
  public class LastInputData
  {
    public ResponseCondition.ArgumentType Argument;
    public string Name;
    public LastInputData(ResponseCondition.ArgumentType argument, string name)
    {
      this.Argument = argument;
      this.Name = name;
    }
  }
}

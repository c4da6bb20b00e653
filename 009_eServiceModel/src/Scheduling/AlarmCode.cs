/*
 * Holds one alarm code with its description, an integer Color value and an operator action text.
 */
namespace eService.Model.Scheduling
{
    public class AlarmCode
    {
        public string Code { get; set; }

        public string Description { get; set; }

        public int Color { get; set; }

        public string OperatorAction { get; set; }
    }
}

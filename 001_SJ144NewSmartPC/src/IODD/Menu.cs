using System.Collections.Generic;
using System.Text.Json;

namespace IODD
{

    /// <summary>
    /// A named group of variables as shown in one IODD menu.
    /// </summary>
    public class Menu
    {
        /// <summary>
        /// Menu name, correspoding IODD node Name.Text = "Identification"
        /// </summary>
        public string Name { get; set; }



        /// <summary>
        /// Menu variable list, corresponding IODD node Main/Identification/VariableRef, One menu have several variable.
        /// menu variable.id correspoding VariableRef.variableId.
        /// </summary>
        public List<Variable> Variable { get; set; }



        public Menu()
        {
            Name = string.Empty;
            Variable = new List<Variable>();
        }

        /// <summary>
        /// DeepCopy
        /// </summary>
        /// <param name="menu"></param>
        /// <returns></returns>
        public static Menu DeepCopy(Menu menu)
        {
            // The JSON round trip gives a copy whose variable list shares no instances with the
            // source menu.
            string json = JsonSerializer.Serialize(menu);
            Menu? result = JsonSerializer.Deserialize<Menu>(json);
            return result;
        }
    }

}

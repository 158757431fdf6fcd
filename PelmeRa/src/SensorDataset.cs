/*
 * Holds the widgets that display one sensor's id, temperature, humidity and mark, with its sensor
 * type list, and loads the embedded params.txt lines into a ParamTable.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Reflection;
using System.Management;
using FMConfiguration;
using Communication;
using System.Windows.Forms;
using Common;
using System.IO;

namespace PelmeRa
{
	public class SensorDataset
	{
		/// <summary>
		/// Unlike the readonly widget references, this list can be replaced after construction.
		/// </summary>
		public List<OWsensorType> SType;
		public readonly Label   Id;
		public readonly Label   Temp;
		public readonly Label   Hum;
		public readonly Label   Mark;
		public readonly ComboBox NewMark;

		public SensorDataset
		(List<OWsensorType> sType, 
			Label id, 
			Label temp, 
			Label hum, 
			Label mark, 
			ComboBox newMark)
		{             
			SType	= sType;
			Id		= id;
			Temp	= temp;
			Hum		= hum;
			Mark	= mark;
			NewMark	= newMark;
		}
	}

    public class setParamsTXT
    {
        /// <summary>
        /// Reads every line of the embedded params.txt resource and builds a ParamTable from them;
        /// the table is not kept.
        /// </summary>
        public setParamsTXT()
        {
            List<string> paramsFromTXT = new List<string>();
            Assembly a = Assembly.GetExecutingAssembly();

            // If no resource has this exact name, GetManifestResourceStream returns null and the
            // StreamReader constructor throws ArgumentNullException.
            using (StreamReader txtStream = new StreamReader(a.GetManifestResourceStream("PelmeRa.params.txt")))
            {
                string line;
                while ((line = txtStream.ReadLine()) != null)
                {
                    paramsFromTXT.Add(line);
                }

            }
            new ParamTable(paramsFromTXT);
        }

    }
}

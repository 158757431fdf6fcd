/*
 * Names the three device generations the program tells apart.
 */
using System.Windows.Forms;
using FMConfiguration;

namespace PelmeRa {
	public enum Generation {
		Gen4,
		Gen5,
		Plug5
	}
}

/*
 * Exception with a fixed "Invalid input" message, which Punycode throws on input it cannot
 * convert.
 */
using System;

namespace PelmeRa {
  public class InvalidInputException : ApplicationException {
    public InvalidInputException() : base("Invalid input") {}
  }
}

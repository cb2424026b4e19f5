/*
 * Defines an attribute for assemblies or classes carrying one string.
 */
namespace DrareRen.Skater
{
    using System;

    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class)]
    public class Skater_NET_Obfuscator : Attribute
    {
        /// <summary>
        /// Public field, so usages can set it as a named argument.
        /// </summary>
        public string ane;
    }
}

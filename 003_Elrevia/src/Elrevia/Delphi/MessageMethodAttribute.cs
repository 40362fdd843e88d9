using System;
using Elrevia.Delphi.Units;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Elrevia.Delphi
{
  /// <summary>Attribute used to identify messagehandlers in delphi classes.</summary>
  /// <remarks>Attribute used to identify messagehandlers in delphi classes. Internal use only.</remarks>
  [TUnitName("Elrevia.Delphi.System")]
  [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
  public class MessageMethodAttribute : Attribute
  {
    /// <summary>
    /// Any int is accepted. TMethodMap uses it as the lookup key, and Dispatch compares it with the
    /// ID from GetMessageID.
    /// </summary>
    internal int FID;

    /// <summary>The numeric id of this messagehandler.</summary>
    [BrowsableAttribute(false)]
    public int ID
    {
      get { return FID; }
    }

    /// <summary>Initialize the instance of type MessageMethodAttribute.</summary>
    /// <remarks>Initialize the instance of type MessageMethodAttribute.</remarks>
    /// <param name="AID">Numeric id of the message handler.</param>
    public MessageMethodAttribute(int AID)
      : base()
    {
      FID = AID;
    }

    static MessageMethodAttribute()
    {
      // Makes sure the unit's static state is set up before this attribute is first used.
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    }

    [ComVisible(false)]
    [CLSCompliant(false)]
    public class MessageMethodAttributeFactory : ClassReference
    {
      public static MessageMethodAttributeFactory Instance;

      public MessageMethodAttributeFactory()
      {
        // Records MessageMethodAttribute as the type this class reference stands for.
        FInstanceTypeHandle = typeof(MessageMethodAttribute).TypeHandle;
      }

      static MessageMethodAttributeFactory()
      {
        // Instance is assigned before the attribute's class constructor runs, so touching the
        // factory readies both.
        Instance = new MessageMethodAttributeFactory();
        RuntimeHelpers.RunClassConstructor(typeof(MessageMethodAttribute).TypeHandle);
      }

      public virtual object Create(int AID)
      {
        object Result = new MessageMethodAttribute(AID);
        return Result;
      }
    }
  }
} // Elrevia.Delphi

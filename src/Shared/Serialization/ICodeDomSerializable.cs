namespace Infragistics.Shared.Serialization
{
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;

    /// <summary>
    /// Interface to allow for UI designers to notify an object that is non-IComponent related of Codedom Serialization scenarios.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface ICodeDomSerializable 
    {
        /// <summary>
        /// User implementation to remove unnecessary info
        /// </summary>
        /// <param name="manager"><see cref="IDesignerSerializationManager"/> object used for resolving current serialization information</param>
        void AfterDeserialize(IDesignerSerializationManager manager);

        /// <summary>
        /// User implementation to add unnecessary info
        /// </summary>
        /// <param name="serializationInfo"><see cref="CodeDomSerializationInfo"/> structure that can be used to add/remove info relating to the object's state</param>
        void BeforeSerialize(CodeDomSerializationInfo serializationInfo);

        /// <summary>
        /// User implementation to remove unnecessary info
        /// </summary>
        /// <param name="serializationInfo"><see cref="CodeDomSerializationInfo"/> structure that can be used to add/remove info relating to the object's state</param>
        void AfterSerialize(CodeDomSerializationInfo serializationInfo );
    }

    /// <summary>
    /// Interface to allow for UI designers to notify an object that is non-IComponent related of Codedom Serialization scenarios.
    /// </summary>
    /// <remarks>This interface is intended to be used by object that need notification before and after the serialization process as well
    /// as after the serialization process is complete for the object. This provides a means by which the object can create listeners/unlisteners for events
    /// as well as bring down external references between collections, for example, a listening sub object hooked up to a property caching off object into an attribute which is a child object of the owner.
    /// </remarks>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface ICodeDomSerializableEX : ICodeDomSerializable
    {
        /// <summary>
        /// User implementation to remove unnecessary info
        /// </summary>
        /// <param name="manager"><see cref="IDesignerSerializationManager"/> object used for resolving current serialization information</param>
        void AfterDeserializationCompleted(IDesignerSerializationManager manager);

        /// <summary>
        /// User implementation to remove unnecessary info
        /// </summary>
        /// <param name="manager"><see cref="IDesignerSerializationManager"/> object used for resolving current serialization information</param>
        void AfterSerializationCompleted(IDesignerSerializationManager manager);

    }
}

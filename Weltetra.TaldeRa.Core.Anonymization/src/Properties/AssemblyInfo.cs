using System.Data.Objects.DataClasses;

// Marks this assembly's entity classes (EdmEntityTypeAttribute) for the AnonymizationModel
// metadata; without it EF does not load them as the model's CLR types.
[assembly: EdmSchemaAttribute()]

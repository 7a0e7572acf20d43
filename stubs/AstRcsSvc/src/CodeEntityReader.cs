// Stand-in for the AST/RCS code-history server behind IAstRcsWcfSvc (Weltetra.TaldeRa.AstRcs.Svc.Interfaces): its C# import, which
// turns a file snapshot into code entities (namespaces, types and their members) with Roslyn.
namespace AstRcsSvc
{
    using System.Collections.Generic;
    using System.Linq;

    using Microsoft.CodeAnalysis;
    using Microsoft.CodeAnalysis.CSharp;
    using Microsoft.CodeAnalysis.CSharp.Syntax;
    using Microsoft.CodeAnalysis.Text;

    using Weltetra.TaldeRa.AstRcs.Svc.Interfaces;

    /// <summary>
    /// One code entity found in a file: its version DTO (without ids, which RcsFolder assigns), its
    /// parent, the key naming it within the file across versions, and its source text.
    /// </summary>
    public class CodeEntity
    {
        public CodeEntityVersionDto Version { get; set; }
        public CodeEntity Parent { get; set; }
        public string Key { get; set; }
        public string Text { get; set; }
    }

    public static class CodeEntityReader
    {
        /// <summary>
        /// Lists the entities of a C# text, parents before their children. Rows are 0-based;
        /// StartIndex and EndIndex are the offsets of the declaration's first and last character
        /// (attributes included; leading comments are given apart, as comment rows).
        /// </summary>
        public static List<CodeEntity> Read(string text)
        {
            var tree = CSharpSyntaxTree.ParseText(text);
            var entities = new List<CodeEntity>();
            Collect(tree, tree.GetRoot(), null, entities);
            return entities;
        }

        private static void Collect(SyntaxTree tree, SyntaxNode node, CodeEntity parent, List<CodeEntity> entities)
        {
            foreach (var child in node.ChildNodes())
            {
                var declaration = CreateDeclaration(child, out var entityType);
                if (declaration == null)
                    continue;

                var lines = tree.GetLineSpan(child.Span);
                var comments = child.GetLeadingTrivia().Where(IsComment).ToList();
                var entity = new CodeEntity
                {
                    Parent = parent,
                    Key = (parent == null ? "" : parent.Key + "/") + entityType + ":" + declaration.Name
                        + (declaration.Parameters == null ? "" : "(" + string.Join(",", declaration.Parameters.Select(p => p.TypeName)) + ")"),
                    Text = child.ToString(),
                    Version = new CodeEntityVersionDto
                    {
                        EntityType = entityType,
                        Declaration = declaration,
                        StartRow = lines.StartLinePosition.Line,
                        EndRow = lines.EndLinePosition.Line,
                        CommentStartRow = comments.Count == 0 ? (int?)null : tree.GetLineSpan(comments[0].Span).StartLinePosition.Line,
                        // A documentation comment's span ends after its line break, so its last character is taken.
                        CommentEndRow = comments.Count == 0 ? (int?)null : tree.GetLineSpan(new TextSpan(comments[comments.Count - 1].Span.End - 1, 0)).StartLinePosition.Line,
                        StartIndex = child.Span.Start,
                        EndIndex = child.Span.End - 1
                    }
                };
                entities.Add(entity);

                // Only namespaces and types hold further entities; member bodies don't.
                if (child is NamespaceDeclarationSyntax || child is TypeDeclarationSyntax)
                    Collect(tree, child, entity, entities);
            }
        }

        private static bool IsComment(SyntaxTrivia trivia)
        {
            return trivia.IsKind(SyntaxKind.SingleLineCommentTrivia) || trivia.IsKind(SyntaxKind.MultiLineCommentTrivia)
                || trivia.IsKind(SyntaxKind.SingleLineDocumentationCommentTrivia) || trivia.IsKind(SyntaxKind.MultiLineDocumentationCommentTrivia);
        }

        /// <summary>
        /// The declaration of a node that is a code entity, else null.
        /// </summary>
        private static DeclarationDto CreateDeclaration(SyntaxNode node, out EntityType entityType)
        {
            entityType = EntityType.File;
            switch (node)
            {
                case NamespaceDeclarationSyntax ns:
                    entityType = EntityType.Namespace;
                    return new DeclarationDto { Name = ns.Name.ToString() };
                case BaseTypeDeclarationSyntax type:
                    entityType = type is ClassDeclarationSyntax ? EntityType.Class
                        : type is StructDeclarationSyntax ? EntityType.Structure
                        : type is InterfaceDeclarationSyntax ? EntityType.Interface
                        : type is EnumDeclarationSyntax ? EntityType.Enum
                        : EntityType.Class;
                    return new DeclarationDto
                    {
                        Name = type.Identifier.Text,
                        Modifier = Modifiers(type.Modifiers),
                        Inheritances = type.BaseList == null ? new List<InheritanceDto>()
                            : type.BaseList.Types.Select(t => new InheritanceDto { TypeName = t.Type.ToString() }).ToList()
                    };
                case ConstructorDeclarationSyntax constructor:
                    entityType = EntityType.Constructor;
                    return CreateMember(constructor.Identifier.Text, constructor.Modifiers, null, constructor.ParameterList);
                case DestructorDeclarationSyntax destructor:
                    entityType = EntityType.Destructor;
                    return CreateMember("~" + destructor.Identifier.Text, destructor.Modifiers, null, destructor.ParameterList);
                case MethodDeclarationSyntax method:
                    entityType = EntityType.Method;
                    return CreateMember(method.Identifier.Text, method.Modifiers, method.ReturnType, method.ParameterList);
                case PropertyDeclarationSyntax property:
                    entityType = EntityType.Property;
                    return CreateMember(property.Identifier.Text, property.Modifiers, property.Type, null);
                case IndexerDeclarationSyntax indexer:
                    entityType = EntityType.Indexer;
                    return CreateMember("this", indexer.Modifiers, indexer.Type, indexer.ParameterList);
                default:
                    return null;
            }
        }

        private static DeclarationDto CreateMember(string name, SyntaxTokenList modifiers, TypeSyntax returnType, BaseParameterListSyntax parameters)
        {
            return new DeclarationDto
            {
                Name = name,
                Modifier = Modifiers(modifiers),
                ReturnValue = returnType == null ? null : new ReturnValueDto { TypeName = returnType.ToString() },
                Parameters = parameters == null ? null : parameters.Parameters.Select(p => new ParameterDto
                {
                    Name = p.Identifier.Text,
                    TypeName = p.Type == null ? null : p.Type.ToString(),
                    Modifier = Modifiers(p.Modifiers)
                }).ToList()
            };
        }

        private static string Modifiers(SyntaxTokenList modifiers)
        {
            return modifiers.Count == 0 ? null : string.Join(" ", modifiers.Select(m => m.Text));
        }
    }
}

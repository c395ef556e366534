/*
 * Works over a Revit document through wrapper interfaces: it collects plan circuits that lie
 * outside any room, makes sure a shared parameter is bound to a set of categories as a type or an
 * instance parameter, merges the bounding boxes of model elements, and finds the project or shared
 * base point. The two public shared-parameter methods check their arguments and hand the generic
 * private method the binding kind plus a factory for new bindings. That method first looks for an
 * existing binding with the same GUID and either extends and regroups it or rejects it as the
 * wrong kind. Only when none matches does it load the definition from a shared parameter file
 * beside the installation, swapping the application's shared parameter file name and restoring it
 * in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.DB;
using Brameria.Exceptions;
using Brameria.Wrappers.Revit;

namespace Brameria
{
    internal static class DocumentExtensions
    {
        /// <summary>
        /// Circuits are copied eagerly into a list across all plan topologies, so enumerating the
        /// result again does not query the topologies again; a document without topologies or
        /// unplaced circuits gives an empty list.
        /// </summary>
        public static IEnumerable<IPlanCircuitWrapper> GetPlanCircuitsWithoutRoom(this IDocumentWrapper document)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }

            IEnumerable<IPlanTopologyWrapper> planTopologies = document.PlanTopologies;
            List<IPlanCircuitWrapper> planCircuits = new List<IPlanCircuitWrapper>();

            foreach (IPlanTopologyWrapper planTopology in planTopologies)
            {
                planCircuits.AddRange(planTopology.Circuits.Where(c => c.IsRoomLocated == false));
            }

            return planCircuits;
        }

        public static void CreateTypeSharedParameterIfNotExists(this IDocumentWrapper document, Guid parameterGuid, IEnumerable<BuiltInCategory> builtInCategories)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }

            if (builtInCategories == null)
            {
                throw new ArgumentNullException(nameof(builtInCategories));
            }

            // The NewTypeBinding method group is the factory used only when the parameter must be
            // created, so a new binding is always of the same kind as T.
            CreateSharedParameterIfNotExists<ITypeBindingWrapper>(document, parameterGuid, builtInCategories, document.NewTypeBinding);
        }

        /// <summary>
        /// T decides both which existing binding counts as a match and which user error is raised
        /// when the existing binding has the other kind; newBinding must build that same kind for a
        /// consistent result.
        /// </summary>
        private static void CreateSharedParameterIfNotExists<T>(this IDocumentWrapper document, Guid parameterGuid, IEnumerable<BuiltInCategory> builtInCategories, NewBinding newBinding) where T : IElementBindingWrapper
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }

            if (builtInCategories == null)
            {
                throw new ArgumentNullException(nameof(builtInCategories));
            }

            // Every binding this method inserts or re-inserts uses this one group, and an existing
            // binding sitting in any other group is re-inserted to move it here.
            ForgeTypeId groupTypeId = GroupTypeId.ConceptualEnergyData;

            foreach (IParameterBindingWrapper parameterBinding in document.ParameterBindings)
            {
                IInternalDefinitionWrapper internalDefinition = parameterBinding.Definition;
                // Bindings whose definition is not a shared parameter element come back null and
                // are skipped.
                ISharedParameterElementWrapper sharedParameterElement = document.GetElement(internalDefinition.Id) as ISharedParameterElementWrapper;

                if (sharedParameterElement != null && sharedParameterElement.GuidValue == parameterGuid)
                {
                    IElementBindingWrapper binding = parameterBinding.Binding;

                    if (binding is T typedBinding)
                    {
                        bool needReInsert = false;

                        // Missing categories are added to the existing binding's own category set;
                        // needReInsert records that the document must then be given the changed
                        // binding through ReInsert.
                        foreach (BuiltInCategory builtInCategory in builtInCategories)
                        {
                            ICategoryWrapper category = document.GetCategory(builtInCategory);

                            if (typedBinding.Categories.Contains(category) == false)
                            {
                                needReInsert = true;

                                if (typedBinding.Categories.Insert(category) == false)
                                {
                                    throw new InvalidOperationException($"L'insertion de la catégorie \"{category.Name}\" dans la liaison du paramètre \"{internalDefinition.Name}\" a échoué");
                                }
                            }
                        }

                        // Example: every requested category is already present and the group
                        // already matches, so needReInsert stays false and the method returns
                        // without writing anything.
                        if (internalDefinition.GetGroupTypeId != groupTypeId)
                        {
                            needReInsert = true;
                        }

                        if (needReInsert && document.ParameterBindings.ReInsert(internalDefinition, typedBinding, groupTypeId) == false)
                        {
                            throw new InvalidOperationException($"La réinsertion de la définition du paramètre \"{internalDefinition.Name}\" a échoué");
                        }

                        // Stops at the first binding carrying the GUID, so the creation path below
                        // is never reached for an existing parameter.
                        return;
                    }
                    else if (typeof(T) == typeof(ITypeBindingWrapper))
                    {
                        throw new UserErrorException($"Le paramètre \"{internalDefinition.Name}\" est associé aux occurrences alors qu'il devrait être associé aux types.")
                        {
                            Instructions = "Veuillez changer le type de paramètre."
                        };
                    }
                    else if (typeof(T) == typeof(IInstanceBindingWrapper))
                    {
                        throw new UserErrorException($"Le paramètre \"{internalDefinition.Name}\" est associé aux types alors qu'il devrait être associé aux occurrences.")
                        {
                            Instructions = "Veuillez changer le type de paramètre."
                        };
                    }
                }
            }

            // Saved before any change so the finally block puts the user's own shared parameter
            // file setting back even when loading or binding throws.
            string originalSharedParameterFilename = document.Application.SharedParametersFilename;

            try
            {
                string? assemblyDirectoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                if (assemblyDirectoryName == null)
                {
                    throw new NullVariableException(nameof(assemblyDirectoryName));
                }
                // Four parent-directory segments climb from the assembly folder; Path.Combine
                // keeps the ".." segments as they are and File.Exists resolves them.
                string pleiadesFilename = Path.Combine(assemblyDirectoryName, "..", "..", "..", "..", "Pleiades.txt");

                if (File.Exists(pleiadesFilename))
                {
                    // ReSharper disable once AssignNullToNotNullAttribute
                    document.Application.SharedParametersFilename = pleiadesFilename;

                    // Searches definitions across all groups of the file and takes the first with
                    // the GUID; First throws InvalidOperationException when the file has no such
                    // definition.
                    IExternalDefinitionWrapper definition = document.Application.OpenSharedParameterFile().Groups.SelectMany(g => g.Definitions).Cast<IExternalDefinitionWrapper>().First(ed => ed != null && ed.GUID == parameterGuid);
                    definition.HideWhenNoValue = true; // https://thebuildingcoder.typepad.com/blog/2013/05/manage-global-parameters-one-step-too-far.html

                    // The category set for a new binding comes from the document settings, one
                    // entry per requested built-in category.
                    ICategorySetWrapper categorySetWrapper = document.Application.NewCategorySetWrapper();

                    foreach (BuiltInCategory builtInCategory in builtInCategories)
                    {
                        categorySetWrapper.Insert(document.Settings.Categories[builtInCategory]);
                    }

                    if (definition == null)
                    {
                        throw new NullVariableException(nameof(definition));
                    }

                    // Calls the factory passed in by the public method, giving a type or instance
                    // binding over the category set.
                    IBindingWrapper binding = newBinding(categorySetWrapper);
                    if (binding == null)
                    {
                        throw new NullVariableException(nameof(binding));
                    }

                    // Insert reports failure by returning false, which is turned into an exception
                    // naming the GUID.
                    if (document.ParameterBindings.Insert(definition, binding, groupTypeId) == false)
                    {
                        throw new InvalidOperationException($"La liaison du paramètre {parameterGuid} a échoué.");
                    }
                }
                else
                {
                    // The message carries the resolved path that was checked, so the user can see
                    // where the file was expected.
                    throw new UserErrorException($"Le fichier de paramètre partagé \"{pleiadesFilename}\" n'a pas été trouvé.");
                }
            }
            finally
            {
                document.Application.SharedParametersFilename = originalSharedParameterFilename;
            }
        }

        public static void CreateInstanceSharedParameterIfNotExists(this IDocumentWrapper document, Guid parameterGuid, IEnumerable<BuiltInCategory> builtInCategories)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }

            if (builtInCategories == null)
            {
                throw new ArgumentNullException(nameof(builtInCategories));
            }

            CreateSharedParameterIfNotExists<IInstanceBindingWrapper>(document, parameterGuid, builtInCategories, document.NewInstanceBinding);
        }

        /// <summary>
        /// Merges the model bounding boxes of every non-type, view-independent element that has a
        /// category. Aggregate grows the first box in place: for boxes A, B and C it calls
        /// A.AddBoundingBox(B), then A.AddBoundingBox(C), and returns A. With no boxes,
        /// DefaultIfEmpty yields a single null, Aggregate returns it without calling the lambda,
        /// and the result is null.
        /// </summary>
        public static BoundingBoxXYZ? GetBoundingBox(this IDocumentWrapper document)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }

            return document.NewFilteredElementCollector()
                .WhereElementIsNotElementType()
                .WhereElementIsViewIndependent()
                .Where(e => e?.Category != null)
                .Select(e => e.get_BoundingBox(null))
                .ItemsNotNull()
                .DefaultIfEmpty()
                .Aggregate((a, b) =>
                {
                    a.AddBoundingBox(b);
                    return a;
                });
        }

        /// <summary>
        /// Only the project base point and shared base point categories are accepted; any other
        /// category throws before the collector is built.
        /// </summary>
        public static IBasePointWrapper? GetBasePoint(this IDocumentWrapper document, BuiltInCategory category)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }

            if (category != BuiltInCategory.OST_ProjectBasePoint && category != BuiltInCategory.OST_SharedBasePoint)
            {
                throw new ArgumentOutOfRangeException(nameof(category));
            }

            IFilteredElementCollectorWrapper collector = document.NewFilteredElementCollector();
            collector.OfClass(typeof(BasePoint));
            collector.OfCategory(category);

            // The nullable cast lets a null result through when no element of that category is
            // found.
            return (IBasePointWrapper?)collector.FirstElement();
        }

        /// <summary>
        /// One signature shared by NewTypeBinding and NewInstanceBinding so the generic method can
        /// create either kind.
        /// </summary>
        private delegate IBindingWrapper NewBinding(ICategorySetWrapper categorySet);
    }
}

/*
 * Checks a product's dongle licence through types looked up by name at runtime in two assemblies,
 * using reflection and dynamic binding. The constructor builds one leveled product for the
 * caller's dongle id and a second one for a fixed dongle id. RequestSeat creates a licensor around
 * a questioner resolved from the container, registers the caller's product, and hands all of it to
 * a HaspSeat. The seat reports the licence status and disposes the licensor. Any exception in the
 * static initializers below surfaces as a TypeInitializationException on first use of the class.
 */
using System;
using Pritelio.Rothbury.Core;
using System.Reflection;
using Extensions.SharedComponents;
using Pritelio.Rothbury.Core.DependencyInjection;

namespace Extensions.SharedComponents
{
    public class HaspLicensor
    {
        /// <summary>
        /// Dongle id and embargo number for the second leveled product, which every seat checks
        /// alongside the caller's product.
        /// </summary>
        private const int redDongleBaronDongleId = 4;
        private const int redDongleBaronEmbargoNumber = 0;

        private static Assembly applicationSecurity = RothburyTypeFinder.GetAssembly("Pritelio.Application.Security");
        private static Assembly imageLicensing = RothburyTypeFinder.GetAssembly("ImageLicensing");

        private static Type netHaspOptionType = RothburyTypeFinder.GetType(applicationSecurity, "Pritelio.Application.Security.NetHaspOption");
        private static Type dongleIdType = RothburyTypeFinder.GetType(applicationSecurity, "Pritelio.Application.Security.ProductDongleId");
        private static Type productNumberType = RothburyTypeFinder.GetType(applicationSecurity, "Pritelio.Application.Security.ProductNumber");
        private static Type productLevelType = RothburyTypeFinder.GetType(applicationSecurity, "Pritelio.Application.Security.ProductLevel");
        private static Type leveledProductType = RothburyTypeFinder.GetType(applicationSecurity, "Pritelio.Application.Security.LeveledProduct");
        private static Type haspQuestionerType = RothburyTypeFinder.GetType(applicationSecurity, "Pritelio.Application.Security.HaspQuestioner");
        private static Type licensorType = RothburyTypeFinder.GetType(imageLicensing, "ImageLicensing.PrioritizedRunOptionsImageLicensor");

        private static MethodInfo addDongleLicenseMethod = licensorType.GetMethod("AddDongleLicense",new[] {leveledProductType});

        /// <summary>
        /// Enum members are parsed by name into boxed values of the runtime enum types, so they can
        /// be passed to the reflected constructors and methods.
        /// </summary>
        private static readonly object ifNoOtherDongleFound = Enum.Parse(netHaspOptionType, "IfNoOtherDongleFoundAndNetHaspIniFileExists");
        private static readonly dynamic alwaysUseNetHasp = Enum.Parse(netHaspOptionType, "AlwaysUseNetHasp");
        private static readonly object fullProductLevel = Enum.Parse(productLevelType, "Full");

        private dynamic leveledProduct;
        private object rdbLeveledProduct;

        public HaspLicensor(int productDongleId, int embargoNumber)
        {
            // Enum.ToObject does not check that the number is a defined member, so any int, such
            // as 4, becomes a ProductDongleId value.
            var dongleId = Enum.ToObject(dongleIdType, productDongleId);
            // Activator.CreateInstance chooses the LeveledProduct constructor whose parameters
            // match (ProductDongleId, int, ProductLevel).
            leveledProduct = Activator.CreateInstance(leveledProductType, dongleId, embargoNumber, fullProductLevel);

            var redDongleBaronId = Enum.ToObject(dongleIdType, redDongleBaronDongleId);
            rdbLeveledProduct = Activator.CreateInstance(leveledProductType, redDongleBaronId, redDongleBaronEmbargoNumber, fullProductLevel);
        }

        public HaspSeat RequestSeat()
        {
            // Resolve is bound at runtime, and the null-conditional gives null when there is no
            // container. The (string)null cast gives the name argument a type so the binder can
            // choose an overload.
            var haspQuestioner = ((dynamic)RothburyTypeFinder.DependencyInjectorContainer)?.Resolve(haspQuestionerType, (string)null);
            // haspQuestioner is dynamic, so this call is bound at runtime and licensor is typed
            // dynamic. That lets the next line resolve AddDongleLicense on the licensor's runtime
            // type.
            var licensor = Activator.CreateInstance(licensorType, ifNoOtherDongleFound, haspQuestioner);
            licensor.AddDongleLicense(leveledProduct);

            // The seat now owns the licensor, so callers must dispose the seat.
            return new HaspSeat(licensor, haspQuestioner, leveledProduct, rdbLeveledProduct);
        }

        public class HaspSeat : IDisposable
        {
            private readonly object licensor;
            private readonly object haspQuestioner;
            private readonly dynamic leveledProduct;
            private readonly dynamic rdbLeveledProduct;

            public HaspSeat(object licensor, object haspQuestioner, object leveledProduct, object rdbLeveledProduct)
            {
                this.licensor = licensor;
                this.haspQuestioner = haspQuestioner;
                this.leveledProduct = leveledProduct;
                this.rdbLeveledProduct = rdbLeveledProduct;
            }

            public LicenceStatus LicenceStatus
            {
                get
                {
                    // A fully owned product returns at once, without querying installed dongles.
                    if (((dynamic)licensor).ProductIsFullyOwned)
                        return LicenceStatus.Licensed;

                    // The questioner returned by Installed is disposed after both checks; with a
                    // dynamic variable, the conversion to IDisposable happens at runtime.
                    using (dynamic installedQuestioner = ((dynamic)haspQuestioner).Installed(alwaysUseNetHasp))
                    {
                        // AllSeatsInUse needs both results to be true: CanRunProduct for the fixed
                        // product and CanRunProductReporting for the caller's product. Every other
                        // combination falls through to NotLicensed.
                        var seatNonAvailabilityDetail = installedQuestioner.CanRunProduct(rdbLeveledProduct);
                        if (seatNonAvailabilityDetail && installedQuestioner.CanRunProductReporting(leveledProduct))
                            return LicenceStatus.AllSeatsInUse;
                    }

                    return LicenceStatus.NotLicensed;
                }
            }

            /// <summary>
            /// Only the licensor is disposed; the questioner and the products are not.
            /// </summary>
            public void Dispose()
            {
                ((dynamic)licensor).Dispose();
            }
        }
    }
}

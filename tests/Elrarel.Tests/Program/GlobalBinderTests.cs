/*
 * Calls BindModel on NullableModelBinder and CurrentCultureDateTimeAPI directly, with no HTTP
 * request. Each call gets a binding context that holds a single raw value under the name "p". The
 * tests cover Persian digits, the word "null", unparseable text, and a Shamsi date read in the
 * fa-IR culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Web.Http.Metadata.Providers;
using System.Web.Http.ModelBinding;
using System.Web.Http.ValueProviders.Providers;
using Elrarel.Web.Common;
using Elrarel.Web.UI;
using Xunit;

namespace Elrarel.Tests.ProgramStart
{
    /// <summary>The parameter binders Global.Application_Start registers: Persian digits in the query string.</summary>
    public class GlobalBinderTests
    {
        /// <summary>
        /// The metadata gives the target type. The value provider holds the raw string under the
        /// model name "p" and reads it in the invariant culture, so any Persian-digit conversion
        /// must come from the binder.
        /// </summary>
        private static ModelBindingContext Context(Type type, string value) => new ModelBindingContext
        {
            ModelName = "p",
            ModelMetadata = new EmptyModelMetadataProvider().GetMetadataForType(null, type),
            ValueProvider = new NameValuePairsValueProvider(new[] { new KeyValuePair<string, string>("p", value) }, CultureInfo.InvariantCulture)
        };

        [Fact]
        public void NullableModelBinder_reads_Persian_digits_and_the_word_null()
        {
            var binder = new NullableModelBinder<int>();
            var context = Context(typeof(int?), "۱۲۳");
            // The action context is null; in these cases the binders need only the binding
            // context.
            Assert.True(binder.BindModel(null, context));
            Assert.Equal(123, context.Model);
            // The literal word "null" binds successfully to a null model. Unparseable text such as
            // "x" makes BindModel return false.
            context = Context(typeof(int?), "null");
            Assert.True(binder.BindModel(null, context));
            Assert.Null(context.Model);
            Assert.False(binder.BindModel(null, Context(typeof(int?), "x")));
        }

        [Fact]
        public void CurrentCultureDateTimeAPI_reads_a_Shamsi_date_in_the_request_culture()
        {
            // The thread's culture is saved and restored in finally, so later tests on the same
            // thread keep their own culture.
            var saved = Thread.CurrentThread.CurrentCulture;
            try
            {
                // as Global.Application_BeginRequest sets it
                var culture = new CultureInfo("fa-IR");
                PersianCultureHelper.SetPersianOptions(culture);
                Thread.CurrentThread.CurrentCulture = culture;
                // The date ۱۴۰۲/۰۱/۰۱ is 1 Farvardin 1402, the Persian new year, which fell on 21
                // March 2023.
                var context = Context(typeof(DateTime), "۱۴۰۲/۰۱/۰۱");
                Assert.True(new CurrentCultureDateTimeAPI().BindModel(null, context));
                Assert.Equal(new DateTime(2023, 3, 21), context.Model);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }
    }
}

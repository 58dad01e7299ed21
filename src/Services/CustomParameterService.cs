/*
 * Reads and writes the custom parameter settings, one row per CustomParameterType. FirstOrCreate
 * looks up the row by its byte id; if the row is missing, it adds a default and saves at once.
 * Update and IncreaseVersion then change the tracked entity, which is stored only when the caller
 * next calls SaveChanges.
 */
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Globalization;
using System.Linq;
using Obravel.Probability.Common.Enums;
using Obravel.Probability.DAL.Models;

namespace Obravel.Probability.DAL.Services
{
    public static class CustomParameterService
    {
        public static void Update(ProbabilityContext context, CustomParameterType customParameterType, string value)
        {
            // Assigning Value directly leaves ChangedAt unchanged, unlike IncreaseVersion.
            FirstOrCreate(context, customParameterType).Value = value;
        }

        public static int IncreaseVersion(ProbabilityContext context, CustomParameterType customParameterType)
        {
            return FirstOrCreate(context, customParameterType).IncreaseVersion();
        }

        public static CustomParameter FirstOrCreate(ProbabilityContext context, CustomParameterType parameterType)
        {
            byte parameter = (byte)parameterType;

            return context
                .CustomParameters
                .FirstOrDefault(x => x.Id == parameter)
                ?? CreateDefaultAndSave(context, parameterType);
        }

        private static CustomParameter CreateDefaultAndSave(ProbabilityContext context, CustomParameterType parameterType)
        {
            CustomParameter customParameter = CreateDefault(context, parameterType);
            // This save also stores any other pending changes in the context, not only the new
            // parameter.
            context.SaveChanges();
            return customParameter;
        }

        private static CustomParameter CreateDefault(ProbabilityContext context, CustomParameterType parameterType)
        {
            CustomParameter customParameter = CreateDefault(parameterType);
            context.CustomParameters.Add(customParameter);
            return customParameter;
        }

        private static CustomParameter CreateDefault(CustomParameterType parameterType)
        {
            string parameter;

            switch (parameterType)
            {
                case CustomParameterType.VersionNumber:
                    // A new version counter starts at "0", so the first IncreaseVersion returns 1.
                    parameter = 0.ToString(CultureInfo.InvariantCulture);
                    break;
                case CustomParameterType.Source:
                // Source and any type not listed here start with an empty string.
                default:
                    parameter = string.Empty;
                    break;
            }

            return new CustomParameter(parameterType, parameter);
        }
    }
}

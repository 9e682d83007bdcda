/*
 * Defines a data generation task that exposes a command string and is run through one
 * parameterless Run call.
 */
using System.Linq.Expressions;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.Utilities.Serialization;
using Cytebex.POC.Common.SQLDataEntity;
using Cytebex.POC.Common.SQLDataEntity.Test;
using Cytebex.POC.Framework;


namespace Cytebex.POC.Common.SQLDataSimulator
{
    public interface IAutoDataGenTask
    {
         string Command { get; } 

         void Run();
    }
}

/*
 * Contract for one version update step that carries comments and is applied through a SubSonic
 * SimpleRepository.
 */
using System;
using DataAccess;
using SubSonic.Repository;

namespace Rotor.Versions
{
    public interface IUpdateToVersion
    {
        string Version { get; }
        string Comments { get; }
        
        void Update(SimpleRepository repo);
    }
}

/*
 * Plays a sound chosen by a SoundType value from the models enums.
 */
using static Lansaria.Models.Enums;

namespace Lansaria.Services;

public interface ISoundService
{
    void PlaySound(SoundType soundType);
}

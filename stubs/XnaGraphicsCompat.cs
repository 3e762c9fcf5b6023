// Stand-in for the XNA 3.1 graphics members that MonoGame (XNA 4.0 API) no longer has:
// SpriteBlendMode, SaveStateMode, SpriteBatch.Begin(SpriteBlendMode, ...), Effect.Begin/End and
// EffectPass.Begin/End. Each one hands on to MonoGame's own call.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// XNA 3.1's blend modes for a sprite batch.
    /// </summary>
    public enum SpriteBlendMode
    {
        None,
        AlphaBlend,
        Additive
    }

    /// <summary>
    /// XNA 3.1's choice of whether a sprite batch restores the device state at End.
    /// MonoGame's sprite batch never saves the state, so every member acts as None.
    /// </summary>
    public enum SaveStateMode
    {
        None,
        SaveState
    }

    /// <summary>
    /// XNA 3.1's Begin overloads of SpriteBatch, as calls to MonoGame's Begin.
    /// </summary>
    public static class SpriteBatchCompat
    {
        /// <summary>
        /// The MonoGame blend state of an XNA 3.1 blend mode. XNA 3.1 blended straight
        /// (non-premultiplied) alpha, so AlphaBlend is BlendState.NonPremultiplied.
        /// </summary>
        public static BlendState ToBlendState(SpriteBlendMode blendMode)
        {
            switch (blendMode)
            {
                case SpriteBlendMode.None:
                    return BlendState.Opaque;
                case SpriteBlendMode.Additive:
                    return BlendState.Additive;
                default:
                    return BlendState.NonPremultiplied;
            }
        }

        public static void Begin(this SpriteBatch spriteBatch, SpriteBlendMode blendMode)
        {
            spriteBatch.Begin(SpriteSortMode.Deferred, ToBlendState(blendMode));
        }

        public static void Begin(this SpriteBatch spriteBatch, SpriteBlendMode blendMode, SpriteSortMode sortMode, SaveStateMode stateMode)
        {
            spriteBatch.Begin(sortMode, ToBlendState(blendMode));
        }

        public static void Begin(this SpriteBatch spriteBatch, SpriteBlendMode blendMode, SpriteSortMode sortMode, SaveStateMode stateMode, Matrix transformMatrix)
        {
            spriteBatch.Begin(sortMode, ToBlendState(blendMode), null, null, null, null, transformMatrix);
        }
    }

    /// <summary>
    /// XNA 3.1's Begin/End of an effect and of its passes. In XNA 4.0 an effect has no begin or
    /// end, and a pass's Begin is Apply.
    /// </summary>
    public static class EffectCompat
    {
        public static void Begin(this Effect effect)
        {
        }

        public static void End(this Effect effect)
        {
        }

        public static void Begin(this EffectPass pass)
        {
            pass.Apply();
        }

        public static void End(this EffectPass pass)
        {
        }
    }
}

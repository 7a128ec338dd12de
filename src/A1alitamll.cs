/*
 * Adds nothing, so it works exactly as A1alitaobao does, taking item ids through A3suning.
 */
namespace lansalor
{
    class A1alitamll : A1alitaobao
    {
    }
}

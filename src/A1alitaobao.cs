/*
 * Works as A1ali1688, except that item ids come from A3suning.get_itemid rather than from the
 * "offer/" pattern.
 */
namespace lansalor
{
    class A1alitaobao : A1ali1688
    {
        public override string get_itemid(string url)
        {
            return new A3suning().get_itemid(url);
        }
    }
}

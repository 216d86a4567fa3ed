/*
 * Sample people for the example list.
 */
namespace Example;

public class Person
{
    private static readonly string[] Cities = { "Rome", "Oslo", "Lima", "Kyoto" };

    public string Name { get; set; } = "";
    public string City { get; set; } = "";
    public int Age { get; set; }

    /// <summary>
    /// Person 12 gets Rome (12 % 4 = 0) and age 18 + 84 % 70 = 32, since % binds before +.
    /// </summary>
    public static List<Person> Make(int from, int count) =>
        Enumerable.Range(from, count)
            .Select(i => new Person { Name = $"Person {i}", City = Cities[i % Cities.Length], Age = 18 + i * 7 % 70 })
            .ToList();
}

CREATE TABLE IF NOT EXISTS "RegTable" (
    id serial PRIMARY KEY,
    eesnimi text NOT NULL,
    perenimi text NOT NULL,
    vanus integer NOT NULL,
    eriala text NOT NULL,
    kursus integer NOT NULL
);

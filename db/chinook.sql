-- The catalogue's tables as ChinookContext maps them, with a small seed. Loading it again
-- starts the database afresh.
DROP DATABASE IF EXISTS chinook;
CREATE DATABASE chinook;
CREATE USER IF NOT EXISTS 'chinook'@'localhost' IDENTIFIED BY 'chinook';
GRANT ALL ON chinook.* TO 'chinook'@'localhost';
USE chinook;

CREATE TABLE Artist (
    ArtistId INT AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(120) CHARACTER SET utf8mb4
);

CREATE TABLE Album (
    AlbumId INT AUTO_INCREMENT PRIMARY KEY,
    Title VARCHAR(160) CHARACTER SET utf8mb4 NOT NULL,
    ArtistId INT NOT NULL REFERENCES Artist (ArtistId)
);

CREATE TABLE Genre (
    GenreId INT AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(120) CHARACTER SET utf8mb4
);

CREATE TABLE MediaType (
    MediaTypeId INT AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(120) CHARACTER SET utf8mb4
);

CREATE TABLE Track (
    TrackId INT AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(200) CHARACTER SET utf8mb4 NOT NULL,
    AlbumId INT REFERENCES Album (AlbumId),
    MediaTypeId INT NOT NULL REFERENCES MediaType (MediaTypeId),
    GenreId INT REFERENCES Genre (GenreId),
    Composer VARCHAR(220) CHARACTER SET utf8mb4,
    Milliseconds INT NOT NULL,
    Bytes INT,
    UnitPrice DECIMAL(10, 2) NOT NULL
);

CREATE TABLE Playlist (
    PlaylistId INT AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(120) CHARACTER SET utf8mb4
);

CREATE TABLE PlaylistTrack (
    PlaylistId INT NOT NULL REFERENCES Playlist (PlaylistId),
    TrackId INT NOT NULL REFERENCES Track (TrackId),
    PRIMARY KEY (PlaylistId, TrackId)
);

INSERT INTO Artist (Name) VALUES ('The Quiet Rivers'), ('Marta Solano'), ('North Wind Trio');
INSERT INTO Album (Title, ArtistId) VALUES
    ('Low Tide', 1), ('Harbour Lights', 1), ('Canciones del Sur', 2), ('First Frost', 3);

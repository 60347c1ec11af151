#!/usr/bin/env bash
# Builds ZipFileRenamer, runs it once on zips made here and checks the names they end with.
set -e
o=$(mktemp -d)
dotnet build -o $o src/ZipFileRenamer/ZipFileRenamer >/dev/null
cd $(mktemp -d)
j=$'\x83\x65\x83\x58\x83\x67'
mkdir -p a/b/c $j
echo x | tee a/b/c/f $j/f f >t.zip
zip -qD 1.zip a/b/c/f
zip -qD 2.zip $j/f
zip -qD 3.zip f
cp 1.zip 4.zip
{ printf 'PK\5\6'; head -c18 /dev/zero; } >5.zip
dotnet $o/ZipFileRenamer.dll $PWD/1.zip 2.zip 4.zip 5.zip 3.zip t.zip
p=0 f=0
for n in a.zip 4.zip 5.zip テスト.zip f.zip; do [ -f $n ] && p=$((p+1)) || f=$((f+1)); done
[ "$(cat t.zip)" = x ] && p=$((p+1)) || f=$((f+1))
echo "$p passed, $f failed"
[ $f = 0 ]

#!/usr/bin/env bash
# Prints how many first-commit .cs files the build compiles and how many stay out.
cd "$(dirname "$0")/.."
first=$(git rev-list --max-parents=0 HEAD | tail -n 1)
git ls-tree -r --name-only "$first" | grep -E '^[0-9]{3}_.*\.cs$' > /tmp/first-commit-files.txt
grep -o 'Compile Remove="$(RepoRoot)[^"]*"' build/Excluded.props | sed 's/.*(RepoRoot)//; s/"$//; s/\\/\//g' | sort -u > /tmp/excluded-files.txt
all=$(wc -l < /tmp/first-commit-files.txt)
programs=$(grep -cE '^(018|077|097|102|103|104|105|110|111|112|113|116|118|125)_' /tmp/first-commit-files.txt)
out=$(grep -Fxf /tmp/excluded-files.txt /tmp/first-commit-files.txt | wc -l)
echo "first-commit .cs files: $all"
echo "in the build:           $((all - out - programs))"
echo "out (build/Excluded.props): $out"
echo "out (programs and web app, no project yet): $programs"

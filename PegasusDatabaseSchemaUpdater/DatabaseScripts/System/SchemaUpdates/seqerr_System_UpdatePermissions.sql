-- Permissions of table [seqerr]: the roles get no grants beyond their membership.
SELECT ''

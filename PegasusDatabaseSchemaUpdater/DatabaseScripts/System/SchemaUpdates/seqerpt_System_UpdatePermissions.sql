-- Permissions of table [seqerpt]: the roles get no grants beyond their membership.
SELECT ''

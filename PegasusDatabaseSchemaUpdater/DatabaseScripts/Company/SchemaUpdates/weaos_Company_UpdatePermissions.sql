-- Permissions of table [weaos]: the roles get no grants beyond their membership.
SELECT ''

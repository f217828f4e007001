-- Permissions of table [dmcbal]: the roles get no grants beyond their membership.
SELECT ''

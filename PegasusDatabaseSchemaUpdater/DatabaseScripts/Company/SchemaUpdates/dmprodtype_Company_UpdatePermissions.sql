-- Permissions of table [dmprodtype]: the roles get no grants beyond their membership.
SELECT ''
